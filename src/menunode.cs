/*
 * Feeds an InfiniteScroll menu from the me list: Awake shows 8 rows once the saved alive count is
 * at least 1, else 7, and after the scroll builds its items OnPostSetupItems hooks OnUpdateItem
 * and sizes the content to fit. Each recycled row then gets the icon, label and click handler of
 * its entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class menunode : UIBehaviour, IInfiniteScrollSetup
{
    [SerializeField]
    menuact mna;
    public bool acter;
    [SerializeField]
    button_sounds bsss;
    [SerializeField]
    [Range(1, 999)]
    int max = 30;
    public List<MenuContents> me = new List<MenuContents>();

    void Awake()
    {
        if (PlayerPrefs.GetInt("alive") >= 1)
            max = 8;
        else
            max = 7;
    }

    public void Helped()
    {
        if (PlayerPrefs.GetInt("helped") >= 1)
            acter = true;
        else
            acter = false;
    }

    public void ButtonActer()
    {
        bsss.Sounds(2);
    }

    public void OnPostSetupItems()
    {
        InfiniteScroll scroll = GetComponent<InfiniteScroll>();
        scroll.onUpdateItem.AddListener(OnUpdateItem);
        GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Elastic;

        RectTransform rt = GetComponent<RectTransform>();
        Vector2 size = rt.sizeDelta;
        // Height is one item per row; with itemScale 100 and max 8 the content is 800 tall.
        size.y = scroll.itemScale * max;
        rt.sizeDelta = size;
    }

    public void OnUpdateItem(int index, GameObject obj)
    {
        // Rows outside 0 to max-1 are hidden rather than filled.
        if (index < 0 || index >= max)
        {
            obj.SetActive(false);
        }
        else
        {
            obj.SetActive(true);
            Image img = obj.GetComponentInChildren<Transform>().FindChild("bt").GetComponent<Image>();
            Text txt = obj.GetComponentInChildren<Transform>().FindChild("tex").GetComponent<Text>();
            Button btn = obj.GetComponentInChildren<Button>();
            // Awake sets max to 7 or 8, so index % 8 equals index here; me needs at least max
            // entries.
            img.sprite = me[index % 8].icon;
            txt.text = me[index % 8].name;
            // Rows are reused, so old handlers must go or one click would fire several ButtonAct
            // calls.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                mna.ButtonAct(me[index % 8].name, me[index % 8].btntnum, index % 8);
            });
        }
    }
}

[System.Serializable]
public class MenuContents
{
    public string name;
    public Sprite icon;
    public int btntnum;
    public bool hlpd;

    public MenuContents(string ss, Sprite img, int bt, bool helped)
    {
        name = ss;
        icon = img;
        btntnum = bt;
        hlpd = helped;
    }
}

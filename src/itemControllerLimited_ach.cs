/*
 * Fills the reused items of an InfiniteScroll list of max entries from met. Each item gets a frame
 * sprite, a thumbnail or lock sprite, and click handlers that select the entry in met and move the
 * highlight to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// InfiniteScrollのサンプル
/// スクロールビューの受け渡したインデックスのオブジェクトを生成する
/// </summary>
[RequireComponent(typeof(InfiniteScroll))]
public class itemControllerLimited_ach : UIBehaviour, IInfiniteScrollSetup
{
    [SerializeField]
    private meorytree met;
    [SerializeField]
    private Sprite[] acim;
    [SerializeField]
    [Range(1, 999)]
    int max = 30;
    GameObject mae;
    public void OnPostSetupItems()
    {
        var scroll = GetComponent<InfiniteScroll>();
        scroll.onUpdateItem.AddListener(OnUpdateItem);

        // (スクロールの)移動量を制限する
        GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Clamped;

        // 移動範囲を制限する
        var rectTransform = GetComponent<RectTransform>();
        var size = rectTransform.sizeDelta;
        // Content height is itemScale × max (for example 100 × 30 = 3000), so the clamped scroll
        // stops at the last entry.
        size.y = scroll.itemScale * max;
        rectTransform.sizeDelta = size;
    }

    public void OnUpdateItem(int index, GameObject obj)
    {
        //--- 最大値を超えている要素は生成しない
        if (index < 0  || index >= max)
        {
            obj.SetActive(false);
            return;
        }
        obj.SetActive(true);
        // GetComponentInChildren checks obj itself first, so imgs is obj's own transform and "img"
        // is looked up among its direct children.
        Transform imgs = obj.GetComponentInChildren<Transform>();
        Image child = imgs.FindChild("img").GetComponent<Image>();
        Image waku = obj.GetComponent<Image>();
        Button btn = obj.GetComponentInChildren<Button>();
        if(index==met.ninm)
        {
            waku.sprite = acim[0];
            mae = obj;
        }
        else
        {
            waku.sprite = acim[1];
        }
        if (met.dnm[index].aki)
        {
            child.sprite = met.mmr[met.dnm[index].ste].mn[met.dnm[index].num].mini;
        }
        else
        {
            child.sprite = met.kagi;
        }
        // Items are reused for other indices, so old listeners are removed before new ones capture
        // this index.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(delegate { met.ClickNode(met.mmr[met.dnm[index].ste].mn[met.dnm[index].num].jyun); });
        btn.onClick.AddListener(delegate { met.wakugae(waku); });
        btn.onClick.AddListener(delegate { ImgNaoshi(obj); });
    }
    public void ImgNaoshi(GameObject clicked)
    {
        if (mae != null && mae != clicked)
        {
            mae.gameObject.GetComponent<Image>().sprite = acim[1];
        }
        mae = clicked;
    }
}

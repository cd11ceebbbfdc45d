/*
 * Holds help topics as titler entries and shows one in a detail panel on request. ButtonGene
 * instantiates a numbered button per topic under sc_cont, labelled in the language chosen by
 * als.word, and each button passes its index to MyOnClick. MyOnClick makes the pbn panel visible
 * through its CanvasGroup alpha and writes the topic's title and body. The CanvasGroup is fetched
 * in Awake, so MyOnClick depends on Awake having run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class help_naiyou : MonoBehaviour
{
    [SerializeField]
    GameObject bt;
    public GameObject sc_cont;
    Button btns;
    [SerializeField]
    GameObject pbn;
    [SerializeField]
    RectTransform rctp;
    CanvasGroup rctcg;
    [SerializeField]
    Text ttl;
    [System.Serializable]
    public class titler
    {
        public string ja;//タイトル
        public string en;
        [TextArea]
        [SerializeField]
        public string na_j;//内容の日本語
        [SerializeField]
        [TextArea]
        public string na_e;//内容の英語
        public Sprite sss;
        public titler(string j, string e,string nj,string ne)
        {
            ja = j;
            en = e;
            na_j = nj;
            na_e = ne;
        }
    }
    public List<titler> tt = new List<titler>();//中身みたいなもの
    void Awake()
    {
        rctcg = pbn.GetComponent<CanvasGroup>();
    }
    public void ButtonGene()
    {
        for (int i = 0; i < tt.Count; i++)
        {
            GameObject node = Instantiate(bt, new Vector3(0f, 0f, 0f), transform.rotation);
            node.transform.SetParent(sc_cont.transform, false);//nodeを生成する
            btns = node.gameObject.GetComponent<Button>();//生成したnodeのボタンのコンポーネントを取得する
            Text label = node.GetComponentInChildren<Text>();
            if (als.word <= 1)
            {
                // Numbering starts at 0, so the topic at index 2 is labelled "2, " followed by its
                // title.
                label.text=i+", "+tt[i].ja;
            }
            else
            {
                label.text=i+", "+tt[i].en;
            }
            // Copy of i so each listener keeps its own index.
            int n = i;
            btns.onClick.AddListener(() => MyOnClick(n));
        }
    }
    void Update()
    {
    }
    /// <summary>
    /// index must lie within tt; rows of _2ItemControllerLimited also call this with their row
    /// index.
    /// </summary>
    public void MyOnClick(int index)
    {
        rctcg.alpha = 1;
        Text tex = rctp.GetComponent<Text>();
        if (als.word <= 1)
        {
            ttl.text = tt[index].ja;
            tex.text = tt[index].na_j;
        }
        else
        {
            ttl.text = tt[index].en;
            tex.text = tt[index].na_e;
        }
    }
}

/*
 * Runs a paged guide. Each page is a canvas group in cvgs, and each page's lines come from tete in
 * Japanese or English depending on als.word. nowp is the page and tenum the line within it. Bt_r
 * and Bt_l step these forward and back across page boundaries, while Update fades in the current
 * page and line and keeps the navigation buttons' interactable state in step. Page 7 also shows
 * ps[0] and slides the text box t_box between defp and tagep. Pressing Bt_r on the last line of
 * the last page closes the guide through menuact.
 */
using UnityEngine;

public class help_sys : MonoBehaviour {
    private int nowp;
    private int tenum;
    public int pagenum;
    public System.Collections.Generic.List<TextBoxer> tete = new System.Collections.Generic.List<TextBoxer>();

    public CanvasGroup[] cvgs;
    public GameObject[] ps;
    public UnityEngine.UI.Button[] bus;
    public UnityEngine.UI.Button pnbtn;
    public GameObject keys;
    private float tm;
    private float texal;
    public menuact men;
    public UnityEngine.UI.Text tbs;
    [SerializeField]
    private RectTransform t_box;
    [SerializeField]
    private float defp;  // 再生開始時の位置
    [SerializeField]
    private float tagep;  // 再生終了時の位置
    private float tbtm;
    private int[] wp;
    [SerializeField]
    private menunode mne;

    private void Awake()
    {
        // defp is taken from the box's placement at load, replacing any serialized value.
        defp = t_box.anchoredPosition.y;
    }

    void OnEnable ()
    {
        // wp[i] holds the number of lines on page i, so tete needs at least nine entries. For
        // als.word above 2 it stays all zeros.
        wp = new int[9];
        nowp = 0;
        tenum = 0;
        texal = 0;
        // tbtm at 3 puts the box slide past its end, so no slide plays on opening.
        tbtm = 3f;

        for(int i=0;i<2;i++)
        {
            ps[i].SetActive(false);
        }

        for(int i = 0;i< cvgs.Length;i++)
        {
            cvgs[i].alpha = 0;
            cvgs[i].interactable = false;
        }

        keys.SetActive(false);
        if(als.word<=1)
        {
            for(int i=0;i<9;i++)
            {
                wp[i] = tete[i].ja.Length;
            }
        }
        else if(als.word==2)
        {
            for (int i = 0; i < 9; i++)
            {
                wp[i] = tete[i].en.Length;
            }
        }

    }

    void Update () {

        if (nowp <= 0 && tenum == 0)
        {
            bus[1].interactable = false;
            bus[0].interactable = true;
            pnbtn.interactable = true;
        }
        else if (nowp >= pagenum && wp[nowp] >= tenum)
        {
            bus[1].interactable = true;
        }
        else
        {
            bus[0].interactable = true;
            bus[1].interactable = true;
            pnbtn.interactable = true;
        }
        if (nowp ==7)
        {
            ps[0].SetActive(true);
        }
        else
        {
            ps[0].SetActive(false);
            ps[1].SetActive(false);
            keys.SetActive(false);
        }
        // tm and texal rise 3 per second, fading in a new page or line over about a third of a
        // second. Bt_l and Bt_r reset them.
        tm += 3*Time.deltaTime;
        texal += 3 * Time.deltaTime;
        cvgs[nowp].alpha = tm;
        tbs.color=new Vector4(tbs.color.r, tbs.color.g, tbs.color.b, texal);
        if (als.word <= 1)
            tbs.text = tete[nowp].ja[tenum];
        else if(als.word==2)
            tbs.text = tete[nowp].en[tenum];

        tbtm += Time.deltaTime * 5;
        wp_7s();
    }
    public void Bt_l()
    {
        texal = 0;
        tenum--;
        if (nowp == 7)
        {
            tbtm = 0;
        }
        if (tenum < 0)
        {
            cvgs[nowp].interactable = false;
            cvgs[nowp].alpha = 0;
            nowp--;
            cvgs[nowp].interactable = true;
            // Stepping back past the first line lands on the last line of the previous page.
            tenum = wp[nowp]-1;
            tm = 0;
        }
        if (nowp == 7)
        {
            tbtm = 0;
        }
    }
    private void wp_7s()
    {
        if (nowp == 7)
        {
            // tbtm rises 5 per second after a reset, so the box slides in 0.2 s.
            t_box.anchoredPosition = new Vector2(0f, Mathf.SmoothStep(defp, tagep, tbtm));
        }
        else{
            t_box.anchoredPosition = new Vector2(0f, Mathf.SmoothStep(tagep, defp, tbtm));
        }
    }
    /// <summary>
    /// Closes the guide and stores the "helped" flag when pressed on the last line of the last
    /// page; the paging below does not run in that call.
    /// </summary>
    public void Bt_r()
    {
        // With pagenum 8 and three lines on page 8, this fires when tenum is 2.
        if(nowp>=pagenum&&wp[nowp]-1<=tenum)
        {
            men.HelpCloser();
            PlayerPrefs.SetInt("helped", 1);
            mne.Helped();
            return;
        }
        if (nowp == 7)
        {
            tbtm = 0;
        }
        texal = 0;
        if (wp[nowp]-1> tenum)
        {
            tenum++;
        }
        else
        {
            tenum = 0;
            cvgs[nowp].interactable = false;
            cvgs[nowp].alpha = 0;
            nowp++;
            cvgs[nowp].interactable = true;
            tm = 0;
        }
        if (nowp == 7)
        {
            tbtm = 0;
        }
    }

    [System.Serializable]
    public class TextBoxer
    {
        public string[] ja;
        public string[] en;
        public int boxnum;
        public TextBoxer(string[] jj,string[] ee,int bb)
        {
            boxnum = bb;
            ja = jj;
            en = ee;
        }
    }

}

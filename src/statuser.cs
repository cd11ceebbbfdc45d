/*
 * Drives a soul-colour selection panel. Start reads saved progress from PlayerPrefs ("maxlv",
 * "soulcolor" and one "sc_i" unlock flag per entry of sc.slc), builds one button per entry and
 * wires each button to MyOnClick with its index. soilColorAct advances by Time.deltaTime, so it
 * expects one call per frame. Each call animates the panel through OpenMove, plays or stops the
 * selected entry's particles by scroll position, and fills the hold-to-buy bar through BuyEnd.
 * Clicking a locked entry stores its index in nnm. lockKaijyo then starts a hold, and Nagaoshi
 * completes the purchase on release, spending als.alkrm and saving the unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class statuser : MonoBehaviour
{

    private float yposi;
    public float opp;

    /// <summary>
    /// Highest level reached, read from "maxlv"; an entry's unlock condition is met once this
    /// reaches its jyo_atai.
    /// </summary>
    private int toutatu;

    [SerializeField]
    private button_sounds se;
    [SerializeField]
    private GameObject scby;

    [Header("getbutton")]
    [SerializeField]
    private GameObject activer;
    [SerializeField]
    private GameObject howt;
    [SerializeField]
    private Text onedan;

    /// <summary>
    /// Index of the locked entry last clicked; lockKaijyo, Nagaoshi, howtou and OpenColor all act
    /// on this entry.
    /// </summary>
    private int nnm;


    /// <summary>
    /// While true, soilColorAct may play the selected entry's particles; Open_sc sets it and
    /// partstoap clears it.
    /// </summary>
    public bool pks;

    [SerializeField]
    private Transform obj;
    [SerializeField]
    private meorytree mer;

    public Sprite loc;
    public Sprite akus;


    private int pow;
    private int krmn;
    private int scn;
    private Text tex;
    [SerializeField]
    private soul_color sc;
    [SerializeField]
    private GameObject bt;

    private ParticleSystem[] prs;

    private RectTransform[] rec;
    public GameObject sc_cont;
    [SerializeField]
    private RectTransform waku;
    [SerializeField]
    private RectTransform scp;

    private int nowsc;

    /// <summary>
    /// Per-entry unlock flags mirrored from the "sc_i" keys: 0 is locked, 1 is unlocked.
    /// </summary>
    private int[] slop;

    /// <summary>
    /// Panel state read by OpenMove: true animates toward the open layout, false back to the closed
    /// one.
    /// </summary>
    public bool wdwop;
    [SerializeField]
    private Image pane;
    private float panec;

    private Button btns;

    [SerializeField]
    private CanvasGroup htncvg;

    [SerializeField]
    private GameObject _fstbt;
    private RectTransform fstbt;

    [SerializeField]
    private GameObject _nakami;
    private RectTransform nakami;

    [SerializeField]
    public GameObject _hani;
    [SerializeField]
    private RectTransform hani;

    /// <summary>
    /// Progress of OpenMove's transition; it grows by 5 per second, so SmoothStep completes in
    /// about 0.2 s after Open_sc resets it to 0.
    /// </summary>
    private float tm;
    [SerializeField]
    private float wndwsize;
    private float defhan;
    private float scwp;
    private float dep;
    [SerializeField]
    private float tagep;
    [SerializeField]
    private float tagesize;

    [SerializeField]
    private float sizepls;

    [SerializeField]
    private CanvasGroup cvgsc;

    [SerializeField]
    private GameObject sccls;
    public Button _sccls;

    [SerializeField]
    private Image imai;
    [SerializeField]
    private Text imt;
    [SerializeField]
    private RectTransform ttre;
    private float rettm;
    private float rtmtf;

    //フラッシュ
    [SerializeField]
    private GameObject _flash;
    private RectTransform flash;
    private float flp;

    [SerializeField]
    private GameObject _htw;
    private RectTransform htw;
    private CanvasGroup htcvg;
    [System.NonSerialized]
    public Text httex;
    [System.NonSerialized]
    public float httm;
    /// <summary>
    /// True while a locked entry's unlock info is shown; soilColorAct then runs howtou instead of
    /// the plain text fade.
    /// </summary>
    private bool htbl;

    [SerializeField]
    private button_sounds btnsnd;
    [SerializeField]
    private AudioSource adss;

    [SerializeField][Header("buy system")]
    private Button buyb;  //購入BUTTON取得
    [SerializeField]
    private Image bgg;    //購入背景
    [SerializeField]
    private Text bgtex;   //ゲット

    [SerializeField]
    private bool naga;    //長押ししたか
    [SerializeField]
    private bool npnw;   //長押し放した

    private float buytm;  //バー進行確認

    [SerializeField]
    private GameObject trmsn;
    private tarimasentext trtxt;
    private Image[] btimg;
    [SerializeField]
    public hatena hate;

    /// <summary>
    /// target is a by-value copy of the reference, so this assignment never reaches the caller's
    /// field; fields have to be assigned directly, as hani is in Start.
    /// </summary>
    private void OngetRect(GameObject source, RectTransform target)
    {
        target = source.GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {
        toutatu = PlayerPrefs.GetInt("maxlv");
        trtxt = trmsn.GetComponent<tarimasentext>();
        htbl = false;
        httm = 10;      //説明初期位置 

        // Entry 0 is written as unlocked before the flags are read below, so its flag is read back
        // as unlocked.
        PlayerPrefs.SetInt("sc_0", 1);

        //スロットが持つ配列を取得し、それを使う
        slop = new int[sc.slc.Count];

        wdwop = false;

        OngetRect(_fstbt,fstbt);
        OngetRect(_nakami,nakami);
        OngetRect(_hani,hani);
        hani = _hani.GetComponent<RectTransform>();

        htw = _htw.GetComponent<RectTransform>();
        htcvg = _htw.GetComponent<CanvasGroup>();
        httex = _htw.GetComponentInChildren<Text>();

        // dep and defhan record hani's starting position and height, which OpenMove uses as the
        // closed end of its interpolation.
        dep = hani.anchoredPosition.y;
        // A tm of 3 leaves OpenMove's SmoothStep clamped at its end values, so nothing animates
        // until Open_sc resets tm.
        tm = 3;
        bgtex.text = "unlock";
        // Lerp clamps its t to 1, so rtmtf starts at 210.
        rettm = 2;

        defhan = hani.sizeDelta.y;
        nowsc = PlayerPrefs.GetInt("soulcolor");

        // Scroll content width is 12 plus 28 per entry; for example, 5 entries give 152.
        // soilColorAct uses the same spacing to locate the selected button.
        scp.sizeDelta = new Vector2(12 + 28 * sc.slc.Count, 24.1f);

        prs = new ParticleSystem[sc.slc.Count];
        btimg = new Image[sc.slc.Count];

        for (int i = 0; i < sc.slc.Count; i++)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so an entry that was never saved
            // counts as locked.
            slop[i] = PlayerPrefs.GetInt("sc_" + i);

            GameObject sbj =
                Instantiate(bt, new Vector3(0, 0, 0), transform.rotation);
            sbj.transform.SetParent(sc_cont.transform, false);

            // The entry's minimtrl prefab becomes the button's icon; its Image is kept in btimg so
            // the sprite can be swapped after an unlock.
            GameObject minimage =
                Instantiate(sc.slc[i].minimtrl, new Vector3(0, 0, 0), transform.rotation);
            minimage.transform.SetParent(sbj.transform, false);

            prs[i] = sbj.GetComponentInChildren<ParticleSystem>();

            btns = sbj.gameObject.GetComponent<Button>();

            Debug.Log("" + nowsc);

            //色取得
            btimg[i] = minimage.GetComponent<Image>();

            // A locked entry shows loc, or akus once toutatu reaches its jyo_atai; an unlocked
            // entry shows its own sc_img.
            if (slop[i] == 0)
            {
                btimg[i].sprite = loc;
                    if(toutatu >= sc.slc[i].jyo_atai){ btimg[i].sprite = akus;}
                //色戻し
                if (i == 0)
                {
                    btimg[i].sprite = sc.slc[i].sc_img;
		
                }
            }
            else
            {
                btimg[i].sprite = sc.slc[i].sc_img;
            }

            // Only the saved colour keeps its particles playing, and its name and sprite fill the
            // preview.
            if (nowsc != i)
            {
                prs[i].Stop();
            }
            else
            {
                imt.text = sc.slc[nowsc].snm_en;
                imai.sprite = sc.slc[nowsc].sc_img;
            }

            prs[i].playOnAwake = false;
            // A for loop shares one variable i across iterations, so each lambda needs its own
            // copy; otherwise every listener would see the final value of i.
            int temp = i;
            btns.onClick.AddListener(() => MyOnClick(temp));
        }

        // An als.word of 2 selects the eng text, otherwise sss; the description is read from
        // hate.con at 5 + nowsc, so colour 2 reads con[7].
        if(als.word == 2)
        {
            httex.text = hate.con[5 + nowsc].eng;
        }
        else
        {
            httex.text = hate.con[5 + nowsc].sss;
        }
    }

    public void partstop(bool aaa)
    {
    }
    /// <summary>
    /// Clearing pks makes soilColorAct keep the selected particles stopped on its later calls too.
    /// </summary>
    public void partstoap()
    {
        pks = false;
        prs[nowsc].Stop();
    }

    public void slc_about()
    {
        hate.OpenAct(4);
    }


    public void soilColorAct()
    {
        if (pks)
        {
            //位置が２８＋１２内なら再生
            //40が２つ目
            if (-(12 + 28 * nowsc) > scp.anchoredPosition.x
                || -(12 + 28 * nowsc - waku.sizeDelta.x) < scp.anchoredPosition.x)
            {
                prs[nowsc].Stop();
            }
            else
            {
                prs[nowsc].Play();
            }
        }
        else if (!pks)
        {
            prs[nowsc].Stop();
        }
        OpenMove();

        // rettm grows 2 per second, so after MyOnClick zeroes it, rtmtf reaches 210 in half a
        // second.
        rettm += Time.deltaTime * 2;
        rtmtf = Mathf.Lerp(0f, 210f, rettm);

        // With the panel open, howtou handles a shown locked entry; otherwise the text fades in
        // and sizepls eases toward 0.
        if(wdwop)
        {
            if(htbl){
                howtou();
            }else{
                httm += Time.deltaTime * 5;
                sizepls = Mathf.SmoothStep(sizepls, 0, httm);
                htcvg.alpha = Mathf.SmoothStep(0, 1, httm);
                // Passing deltaTime * 10 as the SmoothStep t moves wakuplus only part of the way
                // toward 60 each call, so the easing depends on frame rate.
                mer.wakuplus = Mathf.SmoothStep(mer.wakuplus, 60, Time.deltaTime * 10);
            }
        }else{
            httm += Time.deltaTime * 5;
            activer.SetActive(false);
            howt.SetActive(true);
            htcvg.alpha = Mathf.SmoothStep(0, 1, httm);
            sizepls = 0;
        }

        BuyEnd();

        // Stops any other entry whose particles are still playing, for example from an earlier
        // selection.
        for (int i = 0; i < sc.slc.Count; i++)
        {
            if (i != nowsc && prs[i].isPlaying)
            {
                prs[i].Stop();
            }
        }
    }

    /// <summary>
    /// Resetting tm restarts OpenMove's transition, httm = 10 skips the text fade, and htbl = false
    /// drops any locked-entry info.
    /// </summary>
    public void Open_sc(bool acter)
    {
        pks = true;
        wdwop = acter;
        if (als.word == 2)
        {
            httex.text = hate.con[5 + nowsc].eng;
        }
        else
        {
            httex.text = hate.con[5 + nowsc].sss;
        }

        if (acter)
        {

        }
        else
        {
            activer.SetActive(false);
        }

        imt.text = sc.slc[nowsc].snm_en;
        imai.sprite = sc.slc[nowsc].sc_img;

        tm = 0;
        httm = 10;
        htbl = false;
        // Sibling index 7 sets obj's drawing order among its parent's children.
        obj.SetSiblingIndex(7);
    }

    private void howtou()
    {
        httm += Time.deltaTime * 5;

        //ロック解除
        if (toutatu >= sc.slc[nnm].jyo_atai && slop[nnm] == 0)
        {
            
            htcvg.alpha = Mathf.SmoothStep(0, 1, httm);
            activer.SetActive(true);
            howt.SetActive(false);
            mer.wakuplus = Mathf.SmoothStep(mer.wakuplus, 60, Time.deltaTime * 10);
        }
        else if (toutatu < sc.slc[nnm].jyo_atai && slop[nnm] == 0)
        {
            activer.SetActive(false);
            howt.SetActive(true);
            htcvg.alpha = Mathf.SmoothStep(0, 1, httm);
            mer.wakuplus = Mathf.SmoothStep(mer.wakuplus, 60, Time.deltaTime * 10);

            if (httm >= 10)
            {
                httm = 0;
                htbl = false;
            }
        }

        yposi = htw.anchoredPosition.y - 10;

    }

    /// <summary>
    /// Cancels any hold and returns the detail view to the currently selected colour.
    /// </summary>
    public void closeShosai()
    {
        httm = 0;
        htbl = false;
        npnw = false;
        naga = false;
        imt.text = sc.slc[nowsc].snm_en;
        imai.sprite = sc.slc[nowsc].sc_img;
        activer.SetActive(false);
    }

    public void OpenMove()
    {
        if (!wdwop)
        {
            tm += Time.deltaTime * 5;

            // Closing eases from the open height (tagesize + sizepls) back to defhan, scwp from
            // tagep to dep, panec from 0.7 to 0 and flp from 0 to -500.
            wndwsize =
                Mathf.SmoothStep(tagesize + sizepls, defhan, tm);

            scwp =
                Mathf.SmoothStep(tagep, dep, tm);

            panec =
                Mathf.SmoothStep(0.7f, 0f, tm);

            flp =
                Mathf.SmoothStep(0f, -500f, tm);

            // tm is positive after the first increment, so the closed layout hands input back to
            // cvgsc and stops htncvg receiving raycasts.
            if (tm > 0)
            {
                cvgsc.interactable = true;
                htncvg.interactable = false;
                //カーソルは切る
                htncvg.blocksRaycasts = false;

                htncvg.ignoreParentGroups = false;
            }
        }
        else
        {
            tm += Time.deltaTime * 5;

            wndwsize =
                Mathf.SmoothStep(defhan, tagesize + sizepls, tm);

            scwp =
                Mathf.SmoothStep(dep, tagep, tm);

            panec =
                Mathf.SmoothStep(0f, 0.7f, tm);

            // Subtracting 0.8 delays the flash: SmoothStep clamps negative t to the start, so flp
            // stays at -300 until tm passes 0.8, about 0.16 s after opening.
            flp =
                Mathf.SmoothStep(-300f, 0f, tm - 0.8f);

            htncvg.interactable = true;
            htncvg.blocksRaycasts = true;

            // With ignoreParentGroups set, htncvg's own settings apply even when a parent
            // CanvasGroup would disable interaction.
            htncvg.ignoreParentGroups = true;
            //進行も切る
            cvgsc.interactable = false;

        }
    }

    //「足りません」
    private void trmsntext(bool dochi)
    {
        // true selects the not-enough-karma message and false the slot-maximum message; only s2
        // (English) or s1 is set, according to als.word.
        if (dochi)
        {
            if (als.word == 2)
            {
                trtxt.s2 = "Not enough karma!";
            }
            else
            {
                trtxt.s1 = "カルマが たりません!";
            }

        }
        else
        {
            if (als.word == 2)
            {
                trtxt.s2 = "slot is the largest!";
            }
            else
            {
                trtxt.s1 = "スロットはさいだいです.";
            }
        }
    }

    public void lockKaijyo(bool aaa)
    {
        //解除できるかどうか
        if (sc.slc[nnm].kakau <= als.alkrm && slop[nnm] != 1 && naga == false)
        {
            naga = true;
            bgg.fillAmount = 0.5f;
            bgtex.text = "hold";

            se.Sounds(1);
        }

        //解除が出来て、プレイヤーが所持しているとき
        if (sc.slc[nnm].kakau <= als.alkrm && slop[nnm] == 1)
        {
            //一応
            trmsntext(false);
            trmsn.SetActive(true);
            se.Sounds(2);
            //リセットして初期状態に戻す
            buytm = 0;
            naga = false;

        }
        else if (sc.slc[nnm].kakau > als.alkrm)
        {
            trmsntext(true);
            trmsn.SetActive(true);
            se.Sounds(2);

            //リセットして初期状態に戻す
            buytm = 0;
            naga = false;
        }

    }

    /// <summary>
    /// Release handler: the purchase completes only on release (pressed false) after buytm has reached
    /// 1.
    /// </summary>
    public void Nagaoshi(bool pressed)
    {
        if (naga)
        {
            // npnw tracks the press only after lockKaijyo has started a hold; BuyEnd fills the bar
            // while naga and npnw are both true.
            npnw = pressed;
        }

        if (buytm >= 1 && pressed == false)
        {
            buytm = 0;
            htbl = false;
            activer.SetActive(false);
            bgg.fillAmount = 0.5f;
            // The karma is spent, the entry becomes the selected colour, and both the unlock flag
            // and the new karma total are saved.
            als.alkrm -= sc.slc[nnm].kakau;
            mer.scName = "MEMORY RESTORED.\n" + sc.slc[nnm].snm_en + "";
            nowsc = nnm;
            slop[nnm] = 1;
            PlayerPrefs.SetInt("sc_" + nnm, 1);
            PlayerPrefs.SetInt("karma", als.alkrm);
            se.Sounds(0);
            mer.infopn = true;
            mer.StartPanel();
            mer.slc_num = nnm;


            // If the remaining karma cannot pay the same cost again, the bar resets to empty. For
            // example, a cost of 30 with 50 karma leaves 20, so it resets.
            if (sc.slc[nnm].kakau > als.alkrm)
            {
                buytm = 0;
                bgg.fillAmount = 0;
                bgtex.text = "unlock";
                naga = false;
            }
        }

    }

    public void OpenColor()
    {
        imt.text = sc.slc[nowsc].snm_en;
        imai.sprite = sc.slc[nowsc].sc_img;
        // Swaps the bought entry's button icon to its real sprite and leaves only its particles
        // playing before saving nowsc as "soulcolor".
        btimg[nnm].sprite = sc.slc[nnm].sc_img;
        //　一旦全部の再生を止める
        for (int i = 0; i < sc.slc.Count; i++)
        {
            prs[i].Stop();
        }

        prs[nnm].Play();

        adss.PlayOneShot(btnsnd.scsnd[nowsc]);
        PlayerPrefs.SetInt("soulcolor", nowsc);
    }

    private void BuyEnd()
    {
        if (naga == true && npnw == true)
        {
            // At 0.5 per second, buytm reaches 1 after two seconds of holding, and the fill eases
            // from the half set by lockKaijyo to full.
            buytm += Time.deltaTime * 0.5f;
            bgg.fillAmount = Mathf.SmoothStep(0.5f, 1, buytm);
        }
    }

    IEnumerator PartStopper(int index)
    {
        // Waits one frame, stops every entry, waits another frame, and only then plays the chosen
        // one.
        yield return null;

        for (int i = 0; i < sc.slc.Count; i++)
        {
            prs[i].Stop();
        }
        yield return null;
        prs[index].Play();
    }

    public void FlavorOpen()
    {
        // Restarts the text fade and shows the selected colour's description in place of the buy
        // controls.
        httm = 0;

        if (als.word == 2)
        {
            httex.text = hate.con[5 + nowsc].eng;
        }
        else
        {
            httex.text = hate.con[5 + nowsc].sss;
        }

        activer.SetActive(false);
        howt.SetActive(true);
    }

    private void MyOnClick(int index)
    {
        print(index);
        naga = false;
        httm = 0;

        //色が解除されているか
        if (slop[index] == 0)
        {
            htbl = true;
            nnm = index;

            httex.text = "how to unlock\n" + sc.slc[index].htu;
            
            buytm = 0;
            bgg.fillAmount = 0;
            bgtex.text = "unlock";
            imt.text = "UNKNOWN";
            imai.sprite = loc;
            onedan.text = "#" + sc.slc[index].kakau;

            if(toutatu >= sc.slc[index].jyo_atai){
				imai.sprite = akus;
                se.Sounds(1);
            }
            else{
                se.Sounds(5);
				imai.sprite = loc;
            }

        }
        else//解除されている
        {
            htbl = false;
            nowsc = index;
            imt.text = sc.slc[index].snm_en;
            imai.sprite = sc.slc[index].sc_img;
			rettm = 0;

            StartCoroutine(PartStopper(index));

            adss.PlayOneShot(btnsnd.scsnd[index]);

            PlayerPrefs.SetInt("soulcolor", nowsc);
            activer.SetActive(false);
            howt.SetActive(true);

            if (als.word == 2)
            {
                httex.text = hate.con[5 + nowsc].eng;
            }
            else
            {
                httex.text = hate.con[5 + nowsc].sss;
            }
        }
    }

}

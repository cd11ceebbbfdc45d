/*
 * Shows the player's skill slot count as eleven icons and sells further slots with a tap-then-hold
 * button. Awake builds the icons and reads the owned count from PlayerPrefs. Update animates the
 * panel through PanelOpen and fills the hold bar, and Nagaoshi completes a purchase on release
 * once the bar is full, spending als.alkrm and saving both karma and slot count. BtnAct opens or
 * closes the panel by restarting the shared timer tm.
 */
using UnityEngine;
using UnityEngine.UI;

public class skill_slotet : MonoBehaviour {

    private Image[] slims;
    [SerializeField]
    private GameObject ppp;
    [SerializeField]
    private GameObject pwak;
    private int sltn;
    [SerializeField]
    private Text sltx;
    private float tm;
    /// <summary>
    /// Owned slot count, 3 by default and at most 11; it is also the index of the next slot to buy.
    /// </summary>
    private int sltnp;
    private Vector4 col;
    private bool op;
    [SerializeField]
    private RectTransform wak;
    [SerializeField]
    private RectTransform hon;
    [SerializeField]
    private float tagesize;
    [SerializeField]
    private float tagep;
    [SerializeField]
    private Image pane;
    [SerializeField]
    private GameObject clsbt;
    [SerializeField]
    private GameObject opbtn;
    [SerializeField]
    private CanvasGroup ge;
    private float pca;
    private float defsize;
    private float defp;
    private float hony;
    private float waky;
    [SerializeField]
    private Transform obj;
    private float tugi;
    /// <summary>
    /// Price of the next slot is 1000 × (sltnp − 2), so the fourth slot costs 1000 and the eleventh
    /// costs 8000.
    /// </summary>
    private int kakaku;
    [SerializeField]
    private Text kakt;
    [SerializeField]
    private GameObject trmsn;
    private tarimasentext trtxt;
    private string uriki;
    /// <summary>
    /// Hold-bar progress: 0 when idle, 1 when armed, rising to 2 while held; releasing at 2 buys.
    /// </summary>
    private float bucnt;
    private bool naga;
    [SerializeField]
    private RectTransform bcr;
    [SerializeField]
    private Image bc_img;
    private float ctm;
    private float cl;
    [SerializeField]
    private Text btxt;

    public AudioSource adsc;
    [SerializeField]
    private AudioClip[] ac;
    private void Awake()
    {
        bucnt = 0;
        bc_img.color = new Vector4(0, 1, 1, 1);

        trtxt = trmsn.GetComponent<tarimasentext>();
        clsbt.SetActive(false);
        ge.interactable = false;
        ge.alpha = 0;
        // tm starts well past the open/close span, so the first PanelOpen frames draw the closed
        // state at once.
        tm = 10;
        defsize = wak.sizeDelta.y;
        defp = hon.anchoredPosition.y;
        pane.raycastTarget = false;
        pane.color = new Vector4(0, 0, 0, 0);
        // sltnp is the current slot count. Slots from sltnp up to 10 are drawn faded as not yet
        // bought.
        sltnp = PlayerPrefs.GetInt("slotnum", 3);
        kakaku = 1000 * (sltnp - 2);
        // Eleven icons, one per possible slot, created under pwak.
        slims = new Image[11];
        for (int i = 0; i < slims.Length; i++)
        {
            GameObject pi = Instantiate(ppp, transform.position, transform.rotation);

            pi.transform.SetParent(pwak.transform, false);
            slims[i] = pi.GetComponent<Image>();
        }
        // The first icon's colour is the base for all fading and pulsing.
        col = slims[0].color;
        for (int i = sltnp; i < 11; i++)
        {
            slims[i].color = new Vector4(col.x, col.y, col.z, 0.3f);
        }
        sltx.text = "max" + sltnp;
        kakt.text = "#:" + kakaku;
    }
    private void Update()
    {
        PanelOpen();
        // Only an armed bar (bucnt at least 1) fills while held, over about one second of scaled
        // time; its width is 24.5 at 1 and 49 at 2.
        if (naga && bucnt >= 1 && bucnt <= 2)
        {
            bucnt += Time.deltaTime;
            bcr.sizeDelta = new Vector2(49 * bucnt / 2, 1);
        }
        else if (naga && bucnt >= 2)
        {
            ctm += Time.deltaTime * 10;
            cl = Mathf.Sin(ctm * 3) * 0.6f + 0.3f;
            bc_img.color = new Vector4(cl, 1 + cl, 1 + cl, 1);
        }
    }
    public void BtnAct(bool acter)
    {
        op = acter;
        tm = 0;
        tugi = 0;
        obj.SetSiblingIndex(7);
        for (int i = sltnp; i < 11; i++)
        {
            slims[sltnp].color = new Vector4(col.x, col.y, col.z, 0.3f);
        }
    }
    public void Nagaoshi(bool pressed)
    {
        // Buying needs enough karma and fewer than 11 slots; pressed is true on press and false on
        // release.
        if (als.alkrm >= kakaku && sltnp != 11)
        {
            naga = pressed;
            // Releasing a full bar buys the slot, saves karma and slot count at once, and reprices
            // the next slot, e.g. going from 3 to 4 slots moves the price from 1000 to 2000.
            if (bucnt >= 2 && !pressed)
            {
                slims[sltnp].color = new Vector4(col.x, col.y, col.z, 1f);
                als.alkrm -= kakaku;
                PlayerPrefs.SetInt("karma", als.alkrm);
                sltnp++;
                adsc.PlayOneShot(ac[0]);
                PlayerPrefs.SetInt("slotnum", sltnp);
                kakaku = 1000 * (sltnp - 2);


                bucnt = 0;
                btxt.text = "get";
            }
            // A release with the bar below 1 arms it at 1 instead of buying, and the bar then
            // fills only on the next hold; this also runs right after a purchase, since bucnt was
            // just reset to 0.
            if (bucnt < 1 && !naga)
            {
                btxt.text = "hold";
                bc_img.color = new Vector4(0, 1, 1, 1);
                bucnt += 1;
                adsc.PlayOneShot(ac[1]);
            }
            if (sltnp >= 11)
            {
                kakt.text = "max";
            }
            else
            {
                kakt.text = "#:" + kakaku;
            }
            bcr.sizeDelta = new Vector2(49 * bucnt / 2, 1);

        }
        else if (sltnp == 11)
        {
            if (als.word == 2)
            {
                trtxt.s2 = "slot is the largest!";
            }
            else
            {
                trtxt.s1 = "スロットはさいだいです.";
            }
            adsc.PlayOneShot(ac[2]);
            // Toggling trmsn off and on restarts the message after its text has been set.
            trmsn.SetActive(false);
            trmsn.SetActive(true);

        }
        else
        {
            trmsn.SetActive(false);
            trmsn.SetActive(true);
            adsc.PlayOneShot(ac[2]);

        }
    }
    /// <summary>
    /// Tap counterpart of Nagaoshi: it only arms the bar or shows the refusal message and never
    /// buys.
    /// </summary>
    public void Buyss()
    {
        if (als.alkrm >= kakaku && sltnp != 11)
        {
            if (bucnt < 1 && !naga)
            {
                btxt.text = "hold";
                bc_img.color = new Vector4(0, 1, 1, 1);
                bucnt += 1;
                adsc.PlayOneShot(ac[1]);
            }

            if (sltnp >= 11)
            {
                kakt.text = "max";
            }
            else
            {
                kakt.text = "#:" + kakaku;
            }

        }
        else if (sltnp == 11)
        {
            if (als.word == 2)
            {
                trtxt.s2 = "slot is the largest!";
            }
            else
            {
                trtxt.s1 = "スロットはさいだいです.";
            }
            trmsn.SetActive(false);
            trmsn.SetActive(true);
            adsc.PlayOneShot(ac[1]);
        }
        else
        {
            trmsn.SetActive(false);
            trmsn.SetActive(true);
            adsc.PlayOneShot(ac[1]);
        }
        bcr.sizeDelta = new Vector2(49 * bucnt / 2, 1);
    }

    private void PanelOpen()
    {
        // tm grows by 5 per second, so each SmoothStep finishes in 0.2 s.
        tm += Time.deltaTime * 5;
        if (op)
        {
            waky = Mathf.SmoothStep(defsize, tagesize, tm);
            hony = Mathf.SmoothStep(defp, tagep, tm);
            pca = Mathf.SmoothStep(0, 0.7f, tm);
            ge.alpha = tm;
            // Interaction is enabled only once tm passes 1.3, about 0.26 s in, after the motion
            // has ended.
            if (tm > 1.3f)
            {
                clsbt.SetActive(true);
                ge.interactable = true;
                ge.blocksRaycasts = true;
                // At the maximum all eleven icons pulse together; otherwise only the next slot
                // pulses in alpha and the label shows the step, e.g. "3 < 4".
                if (sltnp >= 11)
                {
                    tugi = Mathf.Sin(tm * 3) * 0.5f + 0.5f + 0.3f;
                    sltx.text = "max" + sltnp;
                    for (int i = 0; i < 11; i++)
                    {
                        slims[i].color = new Vector4(col.x + tugi / 2, col.y + tugi / 2, col.z + tugi / 2, 1f);
                    }
                }
                else
                {
                    tugi = Mathf.Sin(tm) * 0.5f + 0.5f + 0.3f;
                    slims[sltnp].color = new Vector4(col.x, col.y, col.z, tugi);
                    sltx.text = sltnp + " < " + (sltnp + 1);
                }
            }
            opbtn.SetActive(false);
        }
        else
        {
            waky = Mathf.SmoothStep(tagesize, defsize, tm);
            hony = Mathf.SmoothStep(tagep, defp, tm);
            pca = Mathf.SmoothStep(0.7f, 0, tm);
            // Closing hides the controls once tm passes 0.3, about 0.06 s in.
            if (tm > 0.3f)
            {
                clsbt.SetActive(false);
                opbtn.SetActive(true);
                ge.interactable = false;
                ge.blocksRaycasts = false;
                ge.alpha = 0;
            }
            if (sltnp >= 11)
            {
                tugi = Mathf.Sin(tm * 3) * 0.5f + 0.5f + 0.3f;
                for (int i = 0; i < 11; i++)
                {
                    slims[i].color = new Vector4(col.x + tugi / 2, col.y + tugi / 2, col.z + tugi / 2, 1f);
                }
            }
            ge.alpha = 1 - tm;
            sltx.text = "max" + sltnp;

        }
        hon.anchoredPosition = new Vector2(0, hony);
        wak.sizeDelta = new Vector2(wak.sizeDelta.x, waky);
        pane.color = new Vector4(0, 0, 0, pca);
    }
}

/*
 * Switches the menu screen between its button list (cvs[0]) and a content page (cvs[1]). Buttons
 * and input set the title text and num, which picks the panel ps[num], and act sets the direction
 * of a cross-fade that Acter runs each frame. Before opening a page, ButtonAct and MenuStatus
 * check mne's help marks and open a help entry instead. PlayerPrefs flags decide at load and on
 * enable which extra entries (st, opb, karada) appear.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;

public class menuact : MonoBehaviour 
{
    public Text title;
    public CanvasGroup[] cvs;
    private float tm;
    private float ap;
    private bool act;
    public GameObject[] ps;
    private int num;
    [SerializeField]
    private GameObject st;
    [SerializeField]
    private GameObject opb;
    [SerializeField]
    private GameObject karada;
    [SerializeField]
    private button_sounds btnss;
    [SerializeField]
    private menunode mne;
    [SerializeField]
    private GameObject stsc;
    [SerializeField]
    private hatena hel;
    [SerializeField]
    private panelmover panm;
    private Animator anim;
    [SerializeField]
    private CanvasGroup btncvg;
    private float btctm;
    [SerializeField]
    private android_back_master adm;

    void Awake()
    {
        btctm = 0;
       // A missing boss_defeated key reads as 0, leaving st as set in the scene.
       int bossDefeated = PlayerPrefs.GetInt("boss_defeated");
        if (bossDefeated == 1)
        {
            st.SetActive(true);
        }
        mne.Helped();
        anim = GetComponent<Animator>();
    }
    
    void OnEnable() 
    {
        title.text = "menu";
        tm = 0;
        cvs[0].alpha = 1;
        cvs[1].alpha = 0;
        cvs[0].interactable = true;
        cvs[0].blocksRaycasts = true;
        cvs[1].interactable = false;
        cvs[1].blocksRaycasts = false;
        // This runs after Awake, so "alive" at 0 or below hides st even when boss_defeated showed
        // it.
        if(PlayerPrefs.GetInt("alive")<=0)
        {
            st.SetActive(false);
            opb.SetActive(false);
        }
        if (PlayerPrefs.GetInt("trueend") > 0)
        {
            karada.SetActive(false);
        }
    }
    /// <summary>
    /// If the help entry for button index is still marked and the menu is not busy, help opens in
    /// place of the page.
    /// </summary>
    public void ButtonAct(string ss,int number,int index)
    {
        // acter must be false for the help branch. Either branch still tells adm that page 2 is
        // current.
        if(!mne.acter&&mne.me[index].hlpd)
        {
            btnss.Sounds(2);
            act = false;
            hel.OpenAct(hel.con.Count - 1);
        }
        else
        {
            btnss.Sounds(1);
            title.text = ss;
            num = number;
            act = true;
            tm = 0;
        }
        adm.NowPage(2);
        
    }
    public void MenuStatus()
    {
        if (!mne.acter && mne.me[1].hlpd)
        {
            btnss.Sounds(2);
            act = false;
            hel.OpenAct(hel.con.Count - 1);
        }
        else
        {
            // Only MenuStatus opens the panelmover's animator; num 6 selects ps[6].
            panm.animator.SetBool("open", true);
            btnss.Sounds(0);
            title.text = "status";
            num = 6;
            act = true;
            tm = 0;
        }
    }


    void Update() 
    {
        if (anim.GetBool("open"))
        {
            // The third SmoothStep argument is small each frame, so the alpha moves only a
            // fraction of the way toward 0.2 or 1 per frame and settles over several frames.
            btncvg.alpha = Mathf.SmoothStep(btncvg.alpha, 0.2f, Time.deltaTime * 10);
        }
        else
        {
            btncvg.alpha = Mathf.SmoothStep(btncvg.alpha, 1f, Time.deltaTime * 10);
        }
        // The else-if chain takes at most one of these buttons per frame; the first released one
        // in this order wins.
        if (CrossPlatformInputManager.GetButtonUp("config"))
        {
            title.text = "setting";
            num = 0;
        }
        else if(CrossPlatformInputManager.GetButtonUp("help"))
        {
            title.text = "help";
            num = 1;
        }
        else if(CrossPlatformInputManager.GetButtonUp("share"))
        {

        }
        else if(CrossPlatformInputManager.GetButtonUp("review"))
        {
            title.text = "status";
            num = 4;
        }
        else if (CrossPlatformInputManager.GetButtonUp("story"))
        {
            title.text = "story";
            num = 5;
        }
        else if(CrossPlatformInputManager.GetButtonUp("credit"))
        {
            title.text = "credit";
            num = 2;
        }
        else if (CrossPlatformInputManager.GetButtonUp("del"))
        {
            title.text = "delete";
            num = 3;
        }
        else if (CrossPlatformInputManager.GetButtonUp("status"))
        {
            title.text = "status";
            num = 6;
        }
        else if (CrossPlatformInputManager.GetButtonUp("ranking"))
        {
            title.text = "record";
            num = 7;
        }
        else if (CrossPlatformInputManager.GetButtonUp("soundtest"))
        {
            title.text = "soundtest";
            num = 8;
        }
        // m_back and acting are checked separately, so they can combine with a page button in the
        // same frame.
        if (CrossPlatformInputManager.GetButtonUp("m_back"))
        {
            title.text = "menu";
            act = false;
            tm = 0;
        }
        else if (CrossPlatformInputManager.GetButtonUp("acting"))
        {
            act = true;
            tm = 0;
        }
        // The chosen panel is turned on every frame. Acter turns it off once the fade back to the
        // list has finished.
        ps[num].SetActive(true);
        Acter(); 
    }
    private void ContentsChanger()
    {
        act = true;
    }
    /// <summary>
    /// Called by help_sys.Bt_r when the guide ends, this fades back to the button list.
    /// </summary>
    public void HelpCloser()
    {
        title.text = "menu";
        act = false;
        tm = 0;
    }
    private void Acter()
    {
        if (act)
        {
            // tm rises 4 per second, so ap goes from 0 to 1 in 0.25 s; at tm 0.5 both groups sit
            // at alpha 0.5.
            tm += Time.deltaTime*4;
            ap = Mathf.SmoothStep(0, 1, tm);
            cvs[0].alpha = -ap + 1;
            cvs[1].alpha = ap;
            // Input stays blocked on both groups until the fade completes, so nothing can be
            // clicked mid-transition.
            if(ap>=1)
            {
                cvs[1].interactable = true;
                cvs[1].blocksRaycasts = true;
                cvs[0].interactable = false;
                cvs[0].blocksRaycasts = false;
            }
            else
            {
                
                cvs[1].interactable = false;
                cvs[1].blocksRaycasts = false;
                cvs[0].interactable = false;
                cvs[0].blocksRaycasts = false;
            }

        }
        else
        {
            tm += Time.deltaTime*4;
            ap = Mathf.SmoothStep(0, 1, tm);
            cvs[1].alpha = -ap + 1;
            cvs[0].alpha = ap;
            if (ap >= 1)
            {
                cvs[0].interactable = true;
                cvs[0].blocksRaycasts = true;
                cvs[1].interactable = false;
                cvs[1].blocksRaycasts = false;
                ps[num].SetActive(false);
            }
            else
            {
                cvs[1].interactable = false;
                cvs[1].blocksRaycasts = false;
                cvs[0].interactable = false;
                cvs[0].blocksRaycasts = false;
            }
        }
    }
}

/*
 * Runs the prayer panel, in which the player trades a count from als.krmnum for a random stat
 * gain. Rester opens the panel for a prayer object, stops game time through pause.timestopper,
 * sets the betting limit and starts the MrrAnim sprite loop. SideButton moves the bet in steps of
 * 100. GetPray deducts the bet and rolls which Praydata entry applies, and Steact applies it.
 * Steact then sets nex, which switches MrrAnim to its final frames, shows the gain text and closes
 * the panel. Disabler_pr restores time and the shared UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;

public class pray_sys : MonoBehaviour
{
    private prayer mspr;

    public Text title;
	public GameObject ad_gb;
	private Text add_ablt;
	private string[] altx;
	private bool nex;

	[System.Serializable]
	public class Praydata
	{
		public string sss;
		/// <summary>
		/// Four outcomes per row: x picks the stat (0 health, 1 spmax, 2 ap) and also indexes altx,
		/// and y is the amount.
		/// </summary>
		public Vector2[] ste = new Vector2[4];
		public Praydata(string s, Vector2[] i)
		{
			// A null or short array is replaced by four zero vectors, so reading indices 0 to 3
			// cannot throw; those outcomes then add zero health.
			if (i == null || i.Length < 4)
			{
				i = new Vector2[4];
			}
			sss = s;
			ste[0] = i[0];
			ste[1] = i[1];
			ste[2] = i[2];
			ste[3] = i[3];
		}
	}

	private float pow;
	private int rand;

	public List<Praydata> pra = new List<Praydata>();

	public CanvasGroup gt_bt;
    private int bet_krm;
	public Image mrr;
    public Sprite [] sss;
    public Button [] bts;
    public Image [] bt_i;
    private Vector4 col;
    private int maxkrm;
    public Text nedan;
	public Text flavor;
    private Animator anim;
    private bool activer;
    public RectTransform trans;
    private float ooo;
    public Button exitbt;
    private RectTransformUtility re;
    private bool ichi;
    private bool ni;
    private float pt;
	public mover mv;
	private pause pse;
	[SerializeField]
	private shop shp;
	[SerializeField]
	private se_tarminal setm;
	[SerializeField]
	private button_sounds btsnd;
    // Use this for initialization
    void Awake ()
    {
        anim = GetComponent<Animator>();
		anim.SetBool("pray", false);
        activer = false;
        // The base button color with alpha forced to 1; the greyed-out look used elsewhere is this
        // color minus 0.5 alpha.
        col = new Vector4(bt_i[0].color.r, bt_i[0].color.g, bt_i[0].color.b, 1);
		add_ablt = ad_gb.GetComponent<Text>();
		altx = new string[3];
		// Text prefixes indexed by an outcome's x value, so they must stay in stat order 0, 1, 2.
		altx[0] = "¥+";
		altx[1] = "$+";
		altx[2] = "ATK+";
		ad_gb.SetActive(false);
		// Requires an object tagged "system" that carries a pause component, or this line throws.
		pse =GameObject.FindGameObjectWithTag("system").GetComponent<pause>();
    }

    private void OnEnable()
    {
        bet_krm = 0;
		// A word value of 2 selects English; any other value shows the Japanese prompt.
		if (als.word == 2)
		{
			flavor.text = "Do you pray?";
		}
		else 
		{
			flavor.text = "\"イノリ\" を ささげますか?";
		}
    }

	public void Pbrk()
	{
		mv.PauseBreaker();
    }

    public void Rester (GameObject g)
    {
		shp.KyotuActive();
        nex = false;
        mspr = g.GetComponent<prayer>();
        exitbt.interactable = true;
		ad_gb.SetActive(false);
        activer = true;
		anim.SetBool("pray", true);
        bet_krm = 0;

        // Rounds down to whole hundreds and caps at 400. For example, 350 gives 300 and 520 gives
        // 400, while anything under 100 gives 0, which disables the raise button below.
        maxkrm = (als.krmnum/100) *100;
        if(maxkrm>=400)
        {
            maxkrm = 400;
        }
		pse.timestopper(false);
        nedan.text = "#" + "000" + "/" + maxkrm.ToString("000");
        bts[0].interactable = true;
        bt_i[0].color = col;
        // bts[0] raises the bet and bts[1] lowers it; lowering and the pray button gt_bt stay off
        // until the bet is above zero.
        bts[1].interactable = false;
        bt_i[1].color = col-new Vector4(0,0,0,0.5f);
        if(maxkrm == 0)
        {
            bts[0].interactable = false;
            bt_i[0].color = col - new Vector4(0, 0, 0, 0.5f);
        }
        gt_bt.alpha = 0.5f;
        gt_bt.interactable = false;
        // Started by name so that StopCoroutine("MrrAnim") can end it later.
        StartCoroutine("MrrAnim");
    }

    public void SideButton(int i)
    {
        // Each step is 100, so i is +1 or -1. For example, with maxkrm 300 and the bet at 200, i =
        // 1 gives 300, which takes the first branch and disables raising.
        bet_krm += i * 100;
        if(bet_krm >=maxkrm)
        {
            bts[0].interactable = false;
            bts[1].interactable = true;
            gt_bt.interactable = true;
            gt_bt.alpha = 1;
            bt_i[0].color = col - new Vector4(0, 0, 0, 0.5f);
            bt_i[1].color = col;
            bet_krm = maxkrm;
        }
        else if(bet_krm<=0)
        {
            bts[0].interactable = true;
            bts[1].interactable = false;
            gt_bt.interactable = false;
            bt_i[0].color = col;
            bt_i[1].color = col - new Vector4(0, 0, 0, 0.5f);
            gt_bt.alpha = 0.5f;
            bet_krm = 0;
        }
        else
        {
            bts[0].interactable = true;
            bts[1].interactable = true;
            bt_i[0].color = col;
            bt_i[1].color = col;
            gt_bt.interactable = true;
            gt_bt.alpha = 1;
        }
        nedan.text = "#" + bet_krm.ToString("000") + "/" + maxkrm.ToString("000");
    }

    public void PosiChanger(bool dow)
    {
        ichi = dow;
    }
    public void PosiChanger2(bool dow)
    {
        ni = dow;
    }

    public void GetPray()
    {
        // Bets are multiples of 100 up to 400, so the chain below maps 100 to 400 onto Praydata
        // rows 0 to 3.
        int a = 0;
        gt_bt.alpha = 0.5f;
        gt_bt.interactable = false;
        exitbt.interactable = false;
        // The bet is taken before the roll, so it is spent whatever the outcome.
        als.krmnum -= bet_krm;
        trans.localPosition = new Vector3(0,1f,0);
        if(bet_krm == 100)
        {
            a = 0;
        }
        else if (bet_krm == 200)
        {
            a = 1;
        }
        else if (bet_krm == 300)
        {
            a = 2;
        }
        else if (bet_krm == 400)
        {
            a = 3;
        }
        // The integer Random.Range excludes its maximum, so rand is 0 to 499. Column 0 covers 0 to
        // 350 (351 of 500 values), column 1 covers 351 to 497 (147 values), column 2 covers only
        // 498 and column 3 only 499.
        rand = Random.Range(0, 500);
        if (rand <= 350)
        {
            Steact(a, 0);
        }
        else if (rand > 350 && rand <= 497)
        {
            Steact(a, 1);
        }
        else if (rand > 497 && rand <= 498)
        {
            Steact(a, 2);
        }
        else if (rand > 498)
        {
            Steact(a, 3);
        }

        // Runs after Steact: health over the maximum raises the maximum by one and refills.
        if(als.plrhp>als.plrhp_max)
        {
            als.plrhp_max++;
            als.plrhp = als.plrhp_max;
        }
       

    }
    private void Steact(int dore, int ptn)
    {
        // Floats are compared exactly, so x must be stored as exactly 0, 1 or 2. The spmax gain is
        // y divided by 100.
        if (pra[dore].ste[ptn].x == 0)
        {
            als.plrhp += (int)pra[dore].ste[ptn].y;
        }
        else if (pra[dore].ste[ptn].x == 1)
        {
            als.spmax += pra[dore].ste[ptn].y * 0.01f;
        }
        else if (pra[dore].ste[ptn].x == 2)
        {
            als.ap += (int)pra[dore].ste[ptn].y;
        }
        // Builds text such as "ATK+5"; an x outside 0 to 2 would throw here.
        add_ablt.text = altx[(int)pra[dore].ste[ptn].x] +  pra[dore].ste[ptn].y + "";
		// Setting nex switches MrrAnim to its result frames on its next loop pass.
		nex = true;
		mspr.mrrBreaker();
    }

    /// <summary>
    /// Only disables the buttons and closes the animator; time is restored in Disabler_pr, not
    /// here.
    /// </summary>
    public void ExitBtn()
    {
		gt_bt.alpha = 0.5f;
		gt_bt.interactable = false;
		exitbt.interactable = false;
		anim.SetBool("pray", false);
    }

    IEnumerator MrrAnim()
    {
		while (true)
		{
			if (!nex)
			{
				// Cycles frames 0 to 8 at 0.06 s each, using realtime waits because the time scale
				// is zero while the panel is open.
				for (int i = 0; i < 9; i++)
				{
					mrr.sprite = sss[i];
					yield return new WaitForSecondsRealtime(0.06f);
				}
			}
			else
			{
				// Plays sound 7, then shows frames 9 and 10. On frame 10 it reveals the gain text,
				// waits 0.2 s, closes the panel and stops the loop by name.
				setm.Sounds(7);
				for (int i = 9; i < 11; i++)
				{
					mrr.sprite = sss[i];
					if (i == 10)
					{
						ad_gb.SetActive(true);
						yield return new WaitForSecondsRealtime(0.2f);
						ExitBtn();
						StopCoroutine("MrrAnim");
					}
					yield return new WaitForSecondsRealtime(0.04f);
				}
			}
		}
    }


    /// <summary>
    /// Reverses Rester: time restarts, Update stops its per-frame work, the sprite loop ends, the
    /// mover respawns and the shared shop UI is disabled.
    /// </summary>
    private void Disabler_pr()
    {
		pse.timestarter(false);
        activer = false;
        StopCoroutine("MrrAnim");
		mv.PauseRespawn();
		shp.KyotuDisable();
    }

    private void Update()
    {
        if(activer)
        {
           
        // While praying is allowed, trans drops to -1.5 only when both flags set by PosiChanger
        // and PosiChanger2 are true.
        if (gt_bt.interactable)
            {
                if (ichi&&ni)
                {
                    trans.localPosition = new Vector3(0,-1.5f,0);

                }
                else
                {
                     trans.localPosition = new Vector3(0,1f,0);
                }
                gt_bt.alpha = 1;
            }
            else
            {
              gt_bt.alpha = 0.5f;
            }
            // SmoothStep from 0 to 0 always returns 0, so this holds the time scale at zero every
            // frame while the panel is active.
            Time.timeScale = Mathf.SmoothStep(0, 0, pt);
            pt += Time.fixedDeltaTime*1.6f;
            // Closes the panel if the player's health drops to zero while it is open.
            if (als.plrhp<=0)
            {
                ExitBtn();
                activer = false;
            }
        }
    }

}

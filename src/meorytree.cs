/*
 * Drives a memory-upgrade screen with two parts. Category buttons open a detail panel where a
 * hold-to-buy gesture spends karma (als.alkrm) to raise a saved level. A pull-up list shows every
 * memory node as unlocked or locked. Update runs a state machine on pag and replays time-based
 * SmoothStep animations from tm (or mmrtm for the node list) every frame, so each transition
 * starts by setting pag and zeroing its timer. Levels live in adp, loaded from PlayerPrefs in
 * AwakeEve and written back in Nagaoshi; a purchase starts unlockenssyutsu, whose phases (seni)
 * drive the result popup through unlockinfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class meorytree : MonoBehaviour
{
	[Header("scrbt")]
	[SerializeField]Button scrbt;
    /// <summary>
    /// Read from PlayerPrefs "alive"; at 1 or more the last level of a category can be bought,
    /// otherwise the cap is one below waku (see lockKaijyo).
    /// </summary>
    private int alived;
	[SerializeField]GameObject[] mestd;
	[SerializeField]CanvasGroup btncvg;
	[SerializeField]statuser sta;
	[SerializeField]Button sta_scb;
	[SerializeField]Transform obj;
	[SerializeField]GameObject trmsn;tarimasentext trtxt;
	[System.NonSerialized]public int slc_num;
	[SerializeField]GameObject sltimg;
	[SerializeField]Transform slotpnl;
	/// <summary>
	/// Base slot colour; only its alpha varies: 1 for owned levels, 0.5 for missing ones, blinking
	/// while a purchase is held.
	/// </summary>
	Vector4 col;
	/// <summary>
	/// The 10 slot objects made in AwakeEve; _ggs holds their Image components at the same indexes.
	/// </summary>
	List<GameObject>ggs=new List<GameObject>();
	[SerializeField]ParticleSystem prs;
	[SerializeField]button_sounds se;
	RectTransform window;
	float inftm;
	[SerializeField]Button[] btns;
	[SerializeField]Image back;
	[SerializeField]GameObject[] pns;
	public bool infopn;
	RectTransform[] r_pns;
	Vector2 insiz;
	CanvasGroup[]cvgs;

	[Header("メモリナンバー")]
	[SerializeField]public List<donommr> dnm=new List<donommr>();
	[Header("メモリデータnode")]
	[SerializeField]GameObject nodmm;
	[SerializeField]Button haten;
	[SerializeField]hatena haha;
	/// <summary>
	/// Set after mmrGene has appended the dnm entries, so later calls only refresh them instead of
	/// adding duplicates.
	/// </summary>
	bool mmrvwd;
	/// <summary>
	/// Popup phase for unlockinfo: 0 progress, 1 result shown, 2 fade out; advanced by
	/// unlockenssyutsu.
	/// </summary>
	int seni;
	[SerializeField]Sprite senta;
	[SerializeField]Sprite stgai;
	int sen;
	[SerializeField]Image scrn;
	[SerializeField]Transform nodsl;
	[SerializeField]RectTransform r_nodsl;
	[SerializeField]public Sprite kagi;
    [SerializeField]Sprite nos;
    bool mmrimg;
	[SerializeField]Button[]bt_mmg;
	[SerializeField]Text infdat;
	/// <summary>
	/// Last node tapped in ClickNode; -1 after OnEnable, so the first tap never counts as a repeat.
	/// </summary>
	[SerializeField]public int ninm;
	[SerializeField]int ninm_cnt;
	[Header("情報")]
	[SerializeField]GameObject info;
	RectTransform r_info;
	[SerializeField]public Text infotext;
	[SerializeField]public Image infogga;
	[SerializeField]CanvasGroup c_info;
	[SerializeField]CanvasGroup cig;
	[SerializeField]RectTransform mmr_wk;
	[SerializeField]CanvasGroup mmr_cv;
	[SerializeField]RectTransform mmr_cv_rc;
	[SerializeField]CanvasGroup lictcanv;
	[SerializeField]Button irncls;

	[SerializeField]Image mmr_img;
	[SerializeField]Image miniimg;
	[SerializeField]InfiniteScroll inf;
	[Header("購入ボタン")]
	[SerializeField]Button buyb;
	[SerializeField]Image bgg;
	[SerializeField]Text bgtex;
	[SerializeField]CanvasGroup buyb_c;
	/// <summary>
	/// naga is set when Lock_bool arms a hold-to-buy; npnw mirrors whether the button is held and
	/// is only updated while armed.
	/// </summary>
	[SerializeField]public bool naga;
	[SerializeField]bool npnw;
	/// <summary>
	/// Hold progress; BuyEnd adds 0.5 per second, so a purchase needs 2 seconds of holding.
	/// </summary>
	float buytm;
	/// <summary>
	/// Price of the next level, set by Texts as nedan*(level+1).
	/// </summary>
	int kakaku;
	/// <summary>
	/// Seconds since the current pag transition began; animations use tm*3, so they finish after
	/// 1/3 s.
	/// </summary>
	float tm;
	float mmrtm;
	float tenmetsu;
	/// <summary>
	/// Selected entry: 0..3 are memory categories, 4 the soul-colour entry.
	/// </summary>
	[SerializeField]int nownm;
	/// <summary>
	/// Screen state read by Update: -1 idle, 0 closing detail, 1 detail open, 2 freezes the scroll
	/// and close buttons, 4 sliding to another item, 5..7 node-list variants.
	/// </summary>
	public int pag;
	public int pag_gaibu;

	[Header("パネルオブジェクト")]
	[SerializeField]Image icon;
	[SerializeField]Text titl;
	[SerializeField]Text ned;
	[SerializeField]Text atai;
	[SerializeField]Text btt;
	Transform[] ko;
	/// <summary>
	/// Current level per category; 0..3 come from PlayerPrefs, index 4 is fixed at 7.
	/// </summary>
	int[] adp;
	[SerializeField]Button clsbt;
	[Header("ステータスリスト")]
	[SerializeField]public List<memory> mmr=new List<memory>();
	public List<Image>_ggs=new List<Image>();
	int kasize;
	/// <summary>
	/// Dot count for "RESTORING MEMORY"; mouse releases in Update and the coroutine's 1-second
	/// ticks both raise it, and only 0..2 change the text.
	/// </summary>
	int cnt;
	public int kazu;
	bool awak;
	float prstm;
	float camsize;
	/// <summary>
	/// Extra height for the detail panel: 0 for memory categories, 60 for soul colour.
	/// </summary>
	public float wakuplus;
	float maxd;
	public int mae;
	/// <summary>
	/// core is the pointer y at press, now the pointer y while dragging, output the smoothed upward
	/// drag (now-core, clamped 0..100) that lifts the closed node list.
	/// </summary>
	float core;
	float now;
	float output;
	bool dragnow;
	/// <summary>
	/// Step value of the last Status_change; Change_about slides in from x = -10*muk.
	/// </summary>
	int muk;
	public string scName;

	private void Awake()
	{camsize=Screen.height;
         alived = PlayerPrefs.GetInt("alive");
		maxd=160*(camsize/640);
		if(awak) { return; }
		AwakeEve();
		prstm=0;
	}

	public void AwakeEve()
	{
		awak=true;
		cnt=0;
		mmrvwd = false;
		  trtxt = trmsn.GetComponent<tarimasentext>();
		// kasize sums waku over all categories, e.g. 7,7,7,7,5 gives 33; mmrGene sizes the node
		// strip from it.
		for(int i=0; i<mmr.Count; i++)
		{
			kasize+=mmr[i].waku;
			Debug.Log(""+kasize);
		}//for(int i=0; i<mmr.Count; i++)
		ko=new Transform[kasize];
		donommr[]nom_d=new donommr[kasize];
		adp=new int[5];
		r_info=info.GetComponent<RectTransform>();
		c_info=info.GetComponent<CanvasGroup>();
		r_nodsl=nodsl.GetComponent<RectTransform>();
		insiz=r_info.sizeDelta;
		col=sltimg.GetComponent<Image>().color;
		// Needs at least four entries in mmr; index 4 is not loaded from PlayerPrefs.
		adp[0]=PlayerPrefs.GetInt(mmr[0].sav);
		adp[1]=PlayerPrefs.GetInt(mmr[1].sav);
		adp[2]=PlayerPrefs.GetInt(mmr[2].sav);
		adp[3]=PlayerPrefs.GetInt(mmr[3].sav);
		adp[4]=7;
		nownm=0;
		pag=0;
		cvgs=new CanvasGroup[pns.Length];
		r_pns=new RectTransform[pns.Length];

		for(int i=0; i<pns.Length; i++)
    	{
           cvgs[i] = pns[i].GetComponent<CanvasGroup>();
	 	   r_pns[i] = pns[i].GetComponent<RectTransform>();
	       cvgs[i].alpha = 0.0f;
		}//for(int i=0; i<pns.Length; i++)

		// Only ten slots exist, so MyOnClick and Texts need every category's waku to be 10 or
		// less.
		for(int i=0; i<10; i++)
		{
			var slot = Instantiate( sltimg, transform.position, transform.rotation );
			slot.transform.SetParent(slotpnl.transform,false);
			ggs.Add(slot);
			_ggs.Add(ggs[i].GetComponent<Image>());
		}//for
		
		for(int i=0; i<btns.Length; i++)
		{
			// A copy of i per iteration; a lambda capturing i directly would see its final value,
			// btns.Length, on every click.
			int num=i;
			btns[i].onClick.AddListener(() =>{ MyOnClick(num);});
		}
	}//public void AwakeEve()

	void OnEnable()
	{
		// Returns to idle (pag -1) with tm=4 and mmrtm=10, so every SmoothStep animation is
		// already at its end value when the screen reopens.
		ninm_cnt=0;
		ninm=-1;
		infdat.text="";
		prs.Stop();
	    	c_info.alpha=0;
		pag=-1;
		infopn=false;
		inftm=0;
		tm=4;
		cvgs[0].alpha=0;
		buyb_c.blocksRaycasts=false;
		buyb_c.interactable=false;
		naga=false;
		mmrtm=10;
		sta.pks=false;
		sta.partstoap();
	}

	private void Update()
	{
		if(dragnow)
		{
			// While dragging, output eases toward now-core; e.g. press at y 300 and pointer at 340
			// gives a target of 40, and releasing eases it back to 0.
			output=Mathf.SmoothStep(output,-(core-now),Time.deltaTime*10);
			output=Mathf.Clamp(output,0,100);
		}
		else
		{
			output=Mathf.SmoothStep(output,0,Time.deltaTime*15);
		}//else
		prstm+=Time.deltaTime*0.5f;
		// prstm grows 0.5 per second, so maxParticles ramps from 0 to 400 over 2 seconds after
		// each reset.
		prs.maxParticles=Mathf.RoundToInt(Mathf.SmoothStep(0,400,prstm));
		if(Input.GetMouseButtonUp(0)){cnt++;}
		mmrtm+=Time.deltaTime;
		// The node list is eased open or closed every frame from mmrimg, independent of pag.
		if(mmrimg){
			Open_Ichiran_soul();
		} else{
			Close_Ichiran_soul();
		}//else
		switch(cnt)
		{
			case 0:
			Textarchiv("RESTORING MEMORY.");
			break;

			case 1:
			Textarchiv("RESTORING MEMORY..");
			break;

			case 2:
			Textarchiv("RESTORING MEMORY...");
			break;
		}//switch(cnt)
		tm+=Time.deltaTime;

		// Each case recomputes its animation from tm; the values hold at their end once tm*3
		// reaches 1.
		switch(pag)
		{
			case -1:
				sta.soilColorAct();
			break;


			case 0:
				sta._hani.SetActive(false);
				btncvg.interactable=false;
				btncvg.blocksRaycasts=false;
				sta_scb.interactable=false;
				closepanel();
				sta.soilColorAct();
				scrbt.interactable=true;
			break;

			// Besides opening the panel, case 1 calls BuyEnd each frame to advance the hold-to-buy
			// progress.
			case 1:
				btncvg.interactable=true;
				btncvg.blocksRaycasts=true;
				Open_about();
				sta.soilColorAct();
				sta.OpenMove();
				scrbt.interactable=true;
				clsbt.interactable=false;
				BuyEnd();
			break;

			case 2:
				scrbt.interactable=false;
				clsbt.interactable=false;
			break;

			case 3:
			break;

			// Change_about sets pag back to 1 after 1/3 s.
			case 4:
			Change_about();
			break;

			case 5:
				sta.soilColorAct();
				sta._sccls.interactable=true;
				clsbt.interactable=false;
				sta_scb.interactable=true;
				r_pns[1].anchoredPosition=new Vector2(0.0f,-226.4f);
				cvgs[1].alpha=Mathf.SmoothStep(0.0f,0.2f,tm*3);
				nownm=4;
			break;

			case 6:
				nownm=4;
				Open_Ichiran_soul();
			sta_scb.interactable=false;
			sta._sccls.interactable=false;
				clsbt.interactable=false;
			break;

			case 7:
				Close_Ichiran_soul();
			break;
		}//switch(pag)

		// The popup animates until unlockenssyutsu clears infopn.
		if(infopn)
		{
			unlockinfo();
		}//if(infopn)
	}//private void Update()

	/// <summary>
	/// Applies one step of the externally requested list animation at the current tm; pag_gaibu 1
	/// opens and 2 closes.
	/// </summary>
	public void Ichiranact()
	{
		switch(pag_gaibu)
		{
			case 1:
				nownm=4;
				Open_Ichiran_gaibu();sta_scb.interactable=false;
			sta._sccls.interactable=false;
				clsbt.interactable=false;
			break;

			case 2:
				Close_Ichiran_gaibu();
			break;
		}
	}

	public void MemoryHatena()
	 {
         haha.OpenAct(nownm);
     }

	/// <summary>
	/// Indexes below 4 open a memory category through Texts; other indexes open the soul-colour
	/// view with a taller panel. Both set pag 1 and tm 0 to restart Open_about, then show exactly
	/// waku slots of the chosen entry.
	/// </summary>
	void MyOnClick( int index )
    {
        clsbt.interactable=false;

		if(index < 4)
		{
			wakuplus=0;
			se.Sounds(0); 
			obj.SetSiblingIndex(7);
			cvgs[1].alpha=0.2f;
			tm=0;
			buytm=0;
			bgg.fillAmount=0;
			bgtex.text="unlock";
			pag=1;
			naga=false;
			nownm=index;
			Texts();
			mestd[1].SetActive(false);
			mestd[0].SetActive(true);
			sta.wdwop = false;
			sta.Open_sc(false);
			scrbt.interactable=true;
		}
		else
		{	scrbt.interactable=true;
			titl.text = "SOUL-COLOR";
			wakuplus=60;
			sta.wdwop = true;
			sta.Open_sc(true);
			cvgs[1].alpha=0.2f;
			tm=0;
			buytm=0;
			bgg.fillAmount=0;
			se.Sounds(0); 
			pag=1;
			naga=false;
			nownm=index;
			mestd[0].SetActive(false);
			mestd[1].SetActive(true);
		}
		
		for(int i=mmr[nownm].waku; i<ggs.Count; i++)
		{
			if( ggs[i].activeSelf)
			{
				ggs[i].SetActive( false );
			}
		}//for

		for(int j=0; j<mmr[nownm].waku; j++)
		{
			if(!ggs[j].activeSelf)
			{
				ggs[j].SetActive( true );
			}
		}//for

    }//void MyOnClick( int index )

	/// <summary>
	/// Cycles the entry's icon frames at 0.05 s each, without end; Texts stops and restarts it by
	/// name.
	/// </summary>
	IEnumerator iconAnim()
	{
		while(true)
		{
			for(int i=0; i<mmr[nownm].ia.imgs.Length; i++)
			{
				icon.sprite=mmr[nownm].ia.imgs[i];
				yield return new WaitForSeconds(0.05f);
			}//for
		}//while
	}//IEnumerator iconAnim()


	/// <summary>
	/// Picks the English message (s2) when als.word is 2, otherwise the Japanese one (s1); 0 means
	/// not enough karma, 1 level at cap, 2 restore failed.
	/// </summary>
	void trmsntext(int nu)
	{
		switch(nu)
		{
			case 0:
			if(als.word==2)
			{
			trtxt.s2="Not enough karma!";
			}else
			{
			trtxt.s1="カルマが たりません!";
			}
			break;

  			case 1:
			if(als.word==2)
			{trtxt.s2="level is the largest!";
}
			else{trtxt.s1="レベルはさいだいです.";}break;

  			case 2:
			if(als.word==2)
			{trtxt.s2="Restore failed.";}else
			{trtxt.s1="ふくげんにしっぱいしました.";}break;
		}//switch(nu)
	}

	/// <summary>
	/// Example: nedan 50 at level 2 gives price 150, shown "#150"; at max the price is still
	/// computed but shown as "#-". Slots below the level are opaque and the rest half transparent.
	/// </summary>
	void Texts()
	{
		StopCoroutine("iconAnim");
		StartCoroutine("iconAnim");
		titl.text=mmr[nownm].na+"-MEMORY";
		if(adp[nownm]==mmr[nownm].waku)
		{atai.text = adp[nownm]+" / "+mmr[nownm].waku.ToString()+" lv MAX";
		kakaku=mmr[nownm].nedan*(adp[nownm]+1);
		ned.text="#-";
		}else{atai.text = adp[nownm]+" / "+mmr[nownm].waku.ToString()+" lv";
		kakaku=mmr[nownm].nedan*(adp[nownm]+1);
		ned.text="#"+kakaku+"";}
		for(int i=0; i<adp[nownm]; i++)
		{
			_ggs[i].color=new Vector4(col.x,col.y,col.z,1);
		}//for


		for(int i=adp[nownm]; i<mmr[nownm].waku; i++)
		{
			_ggs[i].color=new Vector4(col.x,col.y,col.z,0.5f);
		}//for
	}

	/// <summary>
	/// Starts the transition to state index by zeroing tm.
	/// </summary>
	public void close(int index)
	{
		tm=0;
		pag=index;
		clsbt.interactable=true;
		sta.partstoap();
	}//public void close()

	public void Coredown()
	{
		core=Input.mousePosition.y;
	}

	public void Dragnow()
	{
		dragnow=true;
		now=Input.mousePosition.y;
		Debug.Log(""+output);
	}

	/// <summary>
	/// Opens the list when the upward drag reached 10 or when no drag happened (a plain tap); a
	/// drag ending below 10 only clears dragnow.
	/// </summary>
	public void DragEnd()
	{
		if(output >= 10 && dragnow)
		{
			now=0;core=0;output=0;
			mmrImgOp(2);
			se.Sounds(1); 
			sta.partstoap();
		}else if(!dragnow)
		{
			now=0;core=0;output=0;
			mmrImgOp(2);
			se.Sounds(1); 
			sta.partstoap();	
		}
			dragnow=false;
	}//public void DragEnd()

	/// <summary>
	/// Rebuilds the nodes and restarts the slide timer only when pag differs from doc; DragEnd
	/// passes 2.
	/// </summary>
	public void mmrImgOp(int doc)
	{
		mmrimg=true;
		if(pag != doc)
		{mmrtm=0;
		mmrGene();
		}
		cvgs[1].blocksRaycasts=true;
		cvgs[1].interactable=true;
		clsbt.interactable=false;
	}//public void mmrImgOp(int doc)

	/// <summary>
	/// index is pag+1, so the comparison below always differs and mmrtm resets on every close. At
	/// pag 1 sta.pks is re-enabled; other states re-enable the close button.
	/// </summary>
	public void mmrImgCLs()
	{
		mmrimg=false;
		now=0;core=0;output=0;
		int index=pag+1;
		scrbt.interactable=true;
		infdat.text="";
		if(pag != index)
		{mmrtm=0;}
		if(pag==1)
		{
			clsbt.interactable=false;
			sta.pks=true;
		}else{clsbt.interactable=true;
		back.raycastTarget=false;}
		if(pag==0)
		{
			sta.pks=false;
		}
		prs.Stop();
	}//public void mmrImgCLs()

	/// <summary>
	/// Steps the selection by doc with wrap-around: with 5 buttons, nownm 4 and doc +1 gives 0, and
	/// nownm 0 with doc -1 gives 4. While pag is 4 the call only disables input, so a running slide
	/// is not restarted.
	/// </summary>
	public void Status_change(int doc)
	{
		int num=nownm+doc;
		cvgs[0].interactable=false;
		back.raycastTarget=false;
		buyb_c.interactable=false;
		buyb_c.blocksRaycasts=false;
		cvgs[0].blocksRaycasts=false;
		muk=doc;
		if(num<0){
			num=btns.Length-1;
		}else if(num > btns.Length-1)
		{
			num=0;
			if(pag!=4)
			pag=1;
		}
		if(pag!=4)
		{
			MyOnClick(num);
			pag=4;
		}
	}

	public void wakugae(Image frame)
	{
		frame.sprite=senta;
	}

	/// <summary>
	/// Repeated taps on one node count up, and its text shows on odd counts: the first tap shows
	/// the image, the second the text, the third hides it. Locked nodes show nos and reset the
	/// count.
	/// </summary>
	public void ClickNode(int ind)
	{
		if(ninm==ind)
		{
			ninm_cnt++;
		}else
		{
			ninm_cnt=0;
		}

		// Memory categories use aki from mmrGene; the soul-colour entry checks PlayerPrefs
		// "sc_"+num directly.
		if(dnm[ind].ste < 4)
        {
		Debug.Log(""+dnm[ind].num);
		if(dnm[ind].aki)
		{
			scrn.sprite=mmr[dnm[ind].ste].mn[dnm[ind].num].ss;
			prs.Play();
			// Restarts the particle ramp in Update.
			prstm=0;
			se.Sounds(1); 
			ninm=ind;
		}else
			{ninm_cnt=0;
				se.Sounds(5);
				prs.Stop();
				scrn.sprite=nos;
				ninm=ind;
		}//else
        }
        else
        {
            var lock_scroll = PlayerPrefs.GetInt("sc_" + dnm[ind].num);

            if (lock_scroll == 1)
            {
                Debug.Log("こっち"+ind);
                prs.Play();
                se.Sounds(1); 
			scrn.sprite=mmr[dnm[ind].ste].mn[dnm[ind].num].ss;
                 ninm=ind;
            }
            else
            {			ninm_cnt=0;
                Debug.Log("かぎ"+ind);
                prs.Stop();
                se.Sounds(5);
                scrn.sprite = nos;
            }
        }
		if(ninm_cnt%2==1){
		infdat.text=""+mmr[dnm[ind].ste].mn[dnm[ind].num].dat;
		}else{
			infdat.text="";
		}
			
	}

	/// <summary>
	/// In categories below 4, nodes j below the level unlock: level 3 unlocks j 0, 1 and 2.
	/// Category 4 nodes unlock when PlayerPrefs "sc_"+j is 1. jyun maps each (category, slot) to
	/// its place in dnm, so it must lie in 0..kasize-1.
	/// </summary>
	public void mmrGene()
	{
		kazu=0;
		inf.enabled = true;
		for(int i=0; i<mmr.Count; i++)
		{
			for(int j=0; j<mmr[i].waku; j++)
			{
				if(!mmrvwd)
				{
				dnm.Add(new donommr(i,j,false));
				}
			}//for
		}//for

		for(int i=0; i<mmr.Count; i++)
		{
			for(int j=0; j<mmr[i].waku; j++)
			{
				if (i < 4)
				{
					if (adp[i] > j)
					{
						dnm[mmr[i].mn[j].jyun].aki = true;
					}
					else
					{
						dnm[mmr[i].mn[j].jyun].aki = false;
					}
				}
				else
				{
					var lock_scroll = PlayerPrefs.GetInt("sc_" + j);

					if (lock_scroll == 1)
					{
						dnm[mmr[i].mn[j].jyun].aki = true;
					}
					else
					{
						dnm[mmr[i].mn[j].jyun].aki = false;
					}
				}
					dnm[mmr[i].mn[j].jyun].num = j;

				dnm[mmr[i].mn[j].jyun].ste = i;
			}//for
		}//for
		// 36 units of width per node, e.g. 33 nodes give 1188; the strip scrolls back to its
		// start.
		r_nodsl.sizeDelta=new Vector2(36*kasize,32);
		r_nodsl.anchoredPosition=new Vector2(0,0);
		mmrvwd=true;
	}

	public void Open_Ichiran_gaibu()
	{
		r_pns[1].anchoredPosition=new Vector2(0,Mathf.SmoothStep(-246,-20,tm*3));
		back.raycastTarget=true;
		cvgs[1].alpha=Mathf.SmoothStep(0.8f,1,tm*3);
		if(tm<(1f/3))
		return;

		cvgs[1].blocksRaycasts=true;
		cvgs[1].interactable=true;
	}

	public void Close_Ichiran_gaibu()
	{
		r_pns[1].anchoredPosition=new Vector2(0,Mathf.SmoothStep(-20,-246,tm*3));
		cvgs[1].alpha=Mathf.SmoothStep(1,0.8f,tm*3);
		cvgs[1].blocksRaycasts=false;
		cvgs[1].interactable=false;
		if(tm<(1f/3))
		return;
	}//public void Close_Ichiran_gaibu()

		/// <summary>
		/// Eases from the current y, so opening resumes smoothly from a partly dragged position.
		/// </summary>
		void Open_Ichiran_soul()
	{
		r_pns[1].anchoredPosition=new Vector2(0,Mathf.SmoothStep(r_pns[1].anchoredPosition.y,-20,mmrtm*3));
		back.raycastTarget=true;
		cvgs[1].alpha=Mathf.SmoothStep(0.9f,1,mmrtm*3);irncls.interactable=true;
		if(mmrtm<(1f/3))
		return;
	}

	void Close_Ichiran_soul()
	{
		// Adding output lets an upward drag lift the closed list by up to 100 units before
		// release.
		r_pns[1].anchoredPosition=new Vector2(0,Mathf.SmoothStep(-20,-246,mmrtm*3)+output);
		cvgs[1].alpha=Mathf.SmoothStep(1,0.9f,mmrtm*3);
		cvgs[1].blocksRaycasts=false;
		cvgs[1].interactable=false;
		irncls.interactable=false;
		if(mmrtm<(1f/3))
		return;
	}//public void Close_Ichiran_soul()

	void Open_Ichiran()
	{
		r_pns[1].anchoredPosition=new Vector2(0,Mathf.SmoothStep(-246,-20,tm*3));
		cvgs[1].alpha=Mathf.SmoothStep(0.9f,1,tm*3);
		cvgs[0].alpha=1;
		irncls.interactable=true;
		cvgs[0].blocksRaycasts=false;
		back.raycastTarget=true;
		if(tm<(1f/3))
		return;
		cvgs[1].blocksRaycasts=true;
		cvgs[1].interactable=true;
	}

	void Close_Ichiran()
	{
		r_pns[0].anchoredPosition=new Vector2(0,0);
		r_pns[1].anchoredPosition=new Vector2(0,Mathf.SmoothStep(-20,-246,tm*3));
		cvgs[1].alpha=Mathf.SmoothStep(1,0.9f,tm*3);
		cvgs[0].alpha=1;
		irncls.interactable=false;
		cvgs[1].blocksRaycasts=false;
		cvgs[1].interactable=false;
		if(tm<(1f/3))
		return;
		cvgs[0].blocksRaycasts=true;
		pag=1;
	}//public void Close_Ichiran()

	/// <summary>
	/// Over 1/3 s the panel slides up 20, grows from 47.5 to 70.89+wakuplus high and dims the
	/// backdrop to 0.8 alpha; the buy button and panel take input only after that.
	/// </summary>
	void Open_about()
	{
		r_pns[0].anchoredPosition=new Vector2(0,Mathf.SmoothStep(-20,0,tm*3));
		cvgs[0].blocksRaycasts=true;
		r_pns[0].sizeDelta=new Vector2(123,Mathf.SmoothStep(47.5f,70.89f+wakuplus,tm*3));
		back.color=new Vector4(0,0,0,Mathf.SmoothStep(0,0.8f,tm*3));
		cvgs[0].alpha=Mathf.SmoothStep(0,1,tm*3);back.raycastTarget=true;
		if(tm<(1f/3))
		return;
		buyb_c.interactable=true;
		buyb_c.blocksRaycasts=true;
		cvgs[0].interactable=true;
	}

	/// <summary>
	/// Slides horizontally into place over 1/3 s at full height, then returns pag to 1 and enables
	/// input.
	/// </summary>
	void Change_about()
	{
		r_pns[0].anchoredPosition=new Vector2(Mathf.SmoothStep(-10*muk,0,tm*3),0);
		cvgs[0].blocksRaycasts=true;
		r_pns[0].sizeDelta=new Vector2(123,70.89f+wakuplus);
		cvgs[0].alpha=Mathf.SmoothStep(0,1,tm*3);back.raycastTarget=true;
		if(tm<(1f/3))
		return;pag=1;
		buyb_c.interactable=true;
		buyb_c.blocksRaycasts=true;
		cvgs[0].interactable=true;
	}

	/// <summary>
	/// Input is disabled at once while the visuals fade over 1/3 s.
	/// </summary>
	void closepanel()
	{
		r_pns[0].anchoredPosition=new Vector2(0,Mathf.SmoothStep(0,-20,tm*3));
		r_pns[0].sizeDelta=new Vector2(123,Mathf.SmoothStep(70.89f,47.5f,tm*3));
		back.color=new Vector4(0,0,0,Mathf.SmoothStep(0.8f,0,tm*3));
		cvgs[0].alpha=Mathf.SmoothStep(1,0,tm*3);
		cvgs[0].interactable=false;
		back.raycastTarget=false;
		buyb_c.interactable=false;
		buyb_c.blocksRaycasts=false;
		cvgs[0].blocksRaycasts=false;
	}

	/// <summary>
	/// With waku 7 and alived of 1 or more, levels go up to 7 and reaching 7 reports the level cap;
	/// otherwise the cap is 6 and reaching it reports a failed restore.
	/// </summary>
	public void lockKaijyo(bool aaa)
	{
        if(alived >=1)
          {  Lock_bool(aaa,0); }
        else
          {  Lock_bool(aaa,1); }
	}//lockkaijyo

	void Lock_bool(bool aaa,int i)
	{
		// Arms the hold only once; later presses while armed skip this.
		if(kakaku <= als.alkrm&&adp[nownm] != mmr[nownm].waku-i && !naga)
		{
			naga=true;
			bgg.fillAmount=0.5f;
			bgtex.text="hold";
			se.Sounds(1); 
		}

		// The cap check comes first, so a capped category shows the cap message even when karma is
		// short.
		if(adp[nownm] == mmr[nownm].waku-i)
		{
			trmsntext(1+i);
			trmsn.SetActive(true);
			se.Sounds(2);  
			buytm=0;
			naga=false;
		}else if(kakaku > als.alkrm)
		{
			trmsntext(0);
			trmsn.SetActive(true);
			se.Sounds(2); 
			buytm=0;
			naga=false;
		}
		tenmetsu=0;
	}//void Lock_bool(bool aaa,int i)


	public void StartPanel()
	{
		se.Sounds(0); 
		StartCoroutine("unlockenssyutsu");
	}

	/// <summary>
	/// The purchase happens on release after at least 2 s of holding (buytm ≥ 1); releasing earlier
	/// keeps buytm, so the next hold resumes from there.
	/// </summary>
	public void Nagaoshi(bool pressed)
	{
        if(naga){
		npnw=pressed;
        }
		if(buytm >= 1 && !pressed)
		{
			buytm=0;
			bgg.fillAmount=0.5f;
			// Deducts karma, raises the level and saves both; the saved level is clamped to waku.
			als.alkrm -= kakaku;
			r_info.anchoredPosition=new Vector2(0,-10);
			StopCoroutine("unlockenssyutsu");
			StartCoroutine("unlockenssyutsu");
			adp[nownm]++;
				PlayerPrefs.SetInt(mmr[nownm].sav,adp[nownm]);
				if( adp[nownm] > mmr[nownm].waku )
				{
					PlayerPrefs.SetInt(mmr[nownm].sav,mmr[nownm].waku);
				}
				PlayerPrefs.SetInt("karma",als.alkrm);
			Texts();
			se.Sounds(0); 
			infopn=true;
			inftm=0;
			// If the next level is neither capped nor unaffordable, naga stays true so another
			// hold can buy again.
			if(alived >= 1)
            {
				if(kakaku > als.alkrm&&adp[nownm] != mmr[nownm].waku)
				{
				buytm=0;
				bgg.fillAmount=0;
				bgtex.text="unlock";
				naga=false;
				}else if(adp[nownm] == mmr[nownm].waku)
				{
				buytm=0;
				bgg.fillAmount=0;
				bgtex.text="max";
				naga=false;
				}}else
			{   if(kakaku > als.alkrm&&adp[nownm] != mmr[nownm].waku-1)
			{
				buytm=0;
				bgg.fillAmount=0;
				bgtex.text="unlock";
				naga=false;
            }else if(adp[nownm] == mmr[nownm].waku-1)
			{
				buytm=0;
				bgg.fillAmount=0;
				bgtex.text="locked";
				naga=false;
			}}
		}
	}

	void Textarchiv(string str)
	{
		infotext.text=str;
	}

	/// <summary>
	/// The progress phase lasts up to 3 seconds; taps raise cnt too and the loop exits once cnt
	/// reaches 3, e.g. two taps in the first second end it after one tick.
	/// </summary>
	IEnumerator unlockenssyutsu()
	{
		lictcanv.alpha=0;
		seni=0;
		yield return null;

		cig.alpha=1;
		inftm=0;
		infogga.fillAmount=0;
		cnt=0;
		c_info.blocksRaycasts=true;
		for(int i=0; i<3; i++)
		{
		yield return new WaitForSeconds(1);
		cnt++;
		if(cnt>=3)break;
		}
		seni=1;
		inftm=0;
		se.Sounds(7);  
		cig.alpha=0;
		if(nownm!=4){
		// adp was already raised, so adp-1 is the slot just unlocked: going from level 2 to 3
		// shows "2 < 3" and mn[2].mini.
		Textarchiv("MEMORY RESTORED.\n"+mmr[nownm].na+" "+(adp[nownm]-1)+" < "+adp[nownm]);
		miniimg.sprite=mmr[nownm].mn[adp[nownm]-1].mini;
		}else{
        infotext.text=scName;
			miniimg.sprite=mmr[nownm].mn[slc_num].mini;sta.OpenColor();
		}//else
		c_info.blocksRaycasts=false;
		// Eleven steps alternate brightness by 0.2; j ends at 10, which is even, so the text
		// settles on the base colour.
		for(int j=0; j<11; j++)
		{
			float cl=(j%2)*0.2f;
			infotext.color=new Vector4(0.72156862f+cl,0.8627451f+cl,0.93333334f+cl,1f);
			yield return new WaitForSeconds(0.04f);
		}
		sta.FlavorOpen();
		// The result stays 3 s, then phase 2 fades it out for 1 s before infopn is cleared.
		yield return new WaitForSeconds(3);
		inftm=0;
		seni=2;
		yield return new WaitForSeconds(1f);
		infopn=false;yield return null;
	}

	/// <summary>
	/// inftm is zeroed at each phase change, so each phase eases from its start. Phase 0 fills
	/// infogga over 3 s; phase 1 grows the popup from 41.8 to 60 high in 0.2 s.
	/// </summary>
	void unlockinfo()
	{
		inftm+=Time.deltaTime;
		float posY=0;
		float alpha=0;
		float height=0;
		switch(seni)
		{
			case 0:
			posY=Mathf.SmoothStep(46f,52.4f,inftm*3);
			alpha=Mathf.SmoothStep(0,1,inftm*3);
			r_info.sizeDelta=new Vector2(214.9f,41.8f);
			infogga.fillAmount=Mathf.SmoothStep(0,1,inftm/3);
			mmr_cv.alpha=0;
			break;

			case 1:
			infogga.fillAmount=1;
			posY=Mathf.SmoothStep(52.4f,52.4f,inftm*5);
			height=Mathf.SmoothStep(41.8f,60,inftm*5);
			r_info.sizeDelta=new Vector2(214.9f,height);
			alpha=1;
			mmr_cv.alpha=Mathf.SmoothStep(mmr_cv.alpha,1,Time.deltaTime*10);
			lictcanv.alpha=Mathf.Cos(inftm)*0.8f;
			break;

			case 2:
			lictcanv.alpha=0;
			posY=Mathf.SmoothStep(52.4f,46f,inftm*5);
			height=Mathf.SmoothStep(60f,41.8f,inftm*5);
			r_info.sizeDelta=new Vector2(214.9f,height);
			alpha=Mathf.SmoothStep(1,0,inftm*3);
			break;
		}//switch(seni)
		c_info.alpha=alpha;
		r_info.anchoredPosition=new Vector2(0,posY);
	}//void unlockinfo()

	/// <summary>
	/// While held, the next slot blinks between alpha 0.6 and 1.0 and the fill goes from 0.5 to 1
	/// over 2 s. The bounds check skips the reset when the level equals the slot count.
	/// </summary>
	void BuyEnd()
	{
		if(naga&&npnw)
		{
			_ggs[adp[nownm]].color=new Vector4(col.x,col.y,col.z,Mathf.Sin(tenmetsu)*0.2f+0.8f);
			tenmetsu+=Time.deltaTime*20;
			buytm+=Time.deltaTime*0.5f;
			bgg.fillAmount=Mathf.SmoothStep(0.5f,1,buytm);
		} else {
			if(adp[nownm] < _ggs.Count)
				{tenmetsu=0;
				_ggs[adp[nownm]].color=new Vector4(col.x,col.y,col.z,0.5f);}
		}//else
	}
}//meoryの終わり

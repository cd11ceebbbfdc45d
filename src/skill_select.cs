/*
 * Runs the skill-pick screen. Awake reads the bought slot count, sizes the slot bars and allocates
 * the shared per-skill active flags and power values. Reseter opens a round: it pauses play, draws
 * three different unowned skills and rolls a bonus for each card. sk_b and sk_b_side move the
 * selection, and Get_skill_ applies the chosen skill and bonus, fills the next slot icon and
 * re-arms Reseter through once. Every frame, Update animates the cards while the screen is active
 * and runs the eating countdown that drives the eat gauge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class skill_select : MonoBehaviour {

	[SerializeField]
	private string[] ste_t = new string[3];
	public Text title;
	public RectTransform[] rct;
	Vector2[] vec = new Vector2[3];
	public RectTransform cursol;
	public RawImage c_c;
	Animator animator;
	public int sk_cnt;
	public Skill_data hazu;
	[SerializeField]
	GameObject _slo_1;
	[SerializeField]
	GameObject _slo_2;
	[SerializeField]
	private shop shp;
	public bool exceed;
	public bool bugact;
	public string bugt;
	public Image[] img;
	[SerializeField]
	GameObject manpukublz;
	float tm;
	RectTransformUtility re;
	bool ichi;
	bool ni;
	public RectTransform trans;
	public CanvasGroup get_bt;
	public CanvasGroup sks;
	public Text name_,flavor_;
	public Image[] sk_min;
	float pt;
	bool skg;
	public mover mv;
	bool once;
	bool activer;
	public List<Skill_data> sk = new List<Skill_data>();
	int[] der = new int[3];
	int actnum,pastnum,deselects;
	int[] selnum = new int[3];
	int[] itmomak = new int[3];
	int[] omak_p = new int[3];
	string[] defo;
	float ooo;

	[Serializable]
	public class Skill_data{
		public string ja;
		public string en;
		public string j_sets;
		public string e_sets;
		public float power;
		public int ID;
		public Sprite spr;
		public Sprite min;
		public Skill_data(string j,string e,int ii,float ff,Sprite ss,Sprite mm){
			ja = j;
			en = e;
			power = ff;
			ID = ii;
			spr = ss;
			min = mm;
		}
	}
	void Awake(){
		exceed = false;
		RectTransform _one = _slo_1.GetComponent<RectTransform>();
		RectTransform _two = _slo_2.GetComponent<RectTransform>();
		// The skill cap is the bought slot count; slot bars hold 7 icons each, so 14 fills both bars.
		seigen = PlayerPrefs.GetInt("slotnum", 3);
		if(seigen < 3){
			seigen = 3;
		}
		sk_cnt = 0;
		if(seigen < 3){
			seigen = 1;
		}
		if(seigen <= 7){
			// Each icon takes 16 px plus a 3 px border, e.g. 5 slots give 83 wide.
			_one.sizeDelta = new Vector2(3 + 16 * seigen,20);
			_slo_2.SetActive(false);
		}else{
			// 115 is the full width of seven icons (3 + 16*7). For 10 slots, the second bar gets 3
			// + 16*3 = 51.
			_one.sizeDelta = new Vector2(115,20);
			_two.sizeDelta = new Vector2(3 + 16 * (seigen-7),20);	
		}
		defo = new string[3];
		animator = GetComponent(typeof(Animator)) as Animator;
		actnum = -1;
		// Both arrays are indexed by position in sk. EatSystem reads index 14, so sk needs at
		// least 15 entries.
		als.sk_act = new bool[sk.Count];
		als.skl_n = new float[sk.Count];
		Debug.Log("" + als.sk_act.Length);
		for(int i=0;i<sk.Count;i++){
			als.sk_act[i] = false;
			als.skl_n[i] = 0;
		}
		for(int i=0;i<3;i++){
			selnum[i] = -1;
			// vec keeps each card's home position, the start and end points for the slide
			// animation in Update.
			vec[i] = rct[i].anchoredPosition;
		}
		once =false;
		pse = GameObject.FindGameObjectWithTag("system").GetComponent<pause>();
	}
	pause pse;
	public void Reseter(){
		shp.KyotuActive();
		pse.timestopper(false);
		// The shop activation and time stop above run on every call, but the round setup runs only
		// once until Get_skill_ clears once.
		if(!once){
			activer =true;
			ichi = false;
			ni = false;
			mv.PauseBreaker();//カメラを停止
			der = new int[3];
			pt = 0;
			skg = false;
			trans.localPosition = new Vector3(0f,1f,0f);
			ooo = 1;
			deselects = 0;
			actnum = -1;
			pastnum =-1;
			animator.SetBool("open",true);
			sks.alpha = 0;
			ObjectPool.instance.GetGameObject(manpukublz,als.plrm.soul.transform.position,transform.rotation);
			sks.interactable = false;
			get_bt.interactable = false;
			get_bt.alpha = 0.5f;
			defo[0] = "-";
			defo[1] = "スキルを せんたく!";
			defo[2] = "Select the skills!";
			name_.text = defo[0];
			if(als.word == 2){
				flavor_.text = defo[2];
			}
			else{
				flavor_.text = defo[1];
			}
			// With every slot used, all three cards show the last entry of sk. The random draw
			// below can never pick that entry, because its int upper bound sk.Count-1 is
			// exclusive.
			if(seigen <= sk_cnt){
				for(int i=0;i<3;i++){
					selnum[i] = sk.Count-1;
				}
			}else{
				for(int i=0;i<3;i++){
					selnum[i] = -1;
				}
				// Redraws until the three indices are different and none is already owned. That
				// needs at least three unowned skills below the last index for the loop to end.
				while(true){
					for(int i=0;i<3;i++){
						der[i] = UnityEngine.Random.Range(0,sk.Count-1);
						selnum[i] = der[i];
					}
					if(!als.sk_act[der[0]] && !als.sk_act[der[1]] && !als.sk_act[der[2]]
					&& selnum[0] != selnum[1] && selnum[0] != selnum[2] && selnum[1] != selnum[2]){
						Debug.Log("" + selnum[0]);
						Debug.Log("" + selnum[1]);
						Debug.Log("" + selnum[2]);						
						break;
					}
				}
			}
			for(int i=0;i<3;i++){
				// kindroll is 0–999: 0–300 gives bonus type 0 (301 in 1000), 301–940 type 1 (640),
				// 941–999 type 2 (59).
				int kindroll = UnityEngine.Random.Range(0,1000);
				if(kindroll <= 300){//ステータス上昇
					itmomak[i] = 0;
				}else if(kindroll > 300 && kindroll <=940){//ある確率で腹が減る
					itmomak[i] = 1;
				}else{//攻撃回数
					itmomak[i] = 2;
				}
				// amountroll is 0–99: 0–97 gives 1 (98 in 100), 98–99 gives 2.
				int amountroll = UnityEngine.Random.Range(0,100);
				if(amountroll <= 97){//確率で1
					omak_p[i] = 1;
				}else{//残りで2
					omak_p[i] = 2;
				}
				// Type 1 amounts become 10 or 20, which OmakeAct turns into +0.1 or +0.2. Type 2
				// is always 1, whatever was rolled.
				if(itmomak[i] == 1){
					omak_p[i] *= 10;
				}
				if(itmomak[i] == 2){
					omak_p[i] = 1;
				}
			}
			for(int i=0;i<3;i++){
				img[i].sprite = sk[selnum[i]].spr;
			}
			for(int i=0;i<3;i++){
				rct[i].anchoredPosition = vec[i];
			}
			once = true;
		}
	}

	void Update(){
		if(activer){
			// get_bt is interactable only while a card is selected. The panel drops to -1.5 only
			// while both ichi and ni are set.
			if(get_bt.interactable){
				if(ichi && ni){
					trans.localPosition = new Vector3(0f,-1.5f,0f);
				}else{
					trans.localPosition = new Vector3(0f,1f,0f);
				}
				c_c.color = new Vector4(c_c.color.r,c_c.color.g,c_c.color.b,UnityEngine.Random.Range(0.7f,0.9f));
			}else{
				// Unselected flicker stays between 0.2 and 0.4 alpha; selected flicker runs
				// 0.7–0.9.
				c_c.color = new Vector4(c_c.color.r,c_c.color.g,c_c.color.b,0.2f + UnityEngine.Random.Range(_MinBright,_MaxBright));
			}
			if(!skg){
				// SmoothStep(0,0,120) is always 0, so time stays frozen every frame until a skill
				// is taken. pt and tm use fixedDeltaTime because deltaTime is 0 while timeScale is
				// 0.
				Time.timeScale = Mathf.SmoothStep(0,0,120);
				pt += Time.fixedDeltaTime * 1.6f;
			}
			// tm drives the card slide and is clamped by SmoothStep. With a 0.02 fixed step it
			// gains 0.2 per frame and finishes in five frames.
			tm += 10f * Time.fixedDeltaTime;
			
			// The selected card slides from home to the cursor, and the previously selected one
			// slides back home.
			if(actnum >= 0){
				rct[actnum].anchoredPosition = new Vector2(Mathf.SmoothStep(vec[actnum].x,cursol.anchoredPosition.x,tm),
														   Mathf.SmoothStep(vec[actnum].y,cursol.anchoredPosition.y,tm));
			}
			if(pastnum >= 0){
				rct[pastnum].anchoredPosition = new Vector2(Mathf.SmoothStep(cursol.anchoredPosition.x,vec[pastnum].x,tm),
														   Mathf.SmoothStep(cursol.anchoredPosition.y,vec[pastnum].y,tm));
			}
		}
		// While bugact is set, the counter text shows bugt instead, and the eat countdown stops.
		if(!bugact){
			EatSystem();
		}else{
			eatggg.text = "&"+bugt;
		}
	}
	public void Texter_sk(){
		title.text = "SKILL OPEN";
	}
	public void Texter_of(){
		title.text = "OFFERINGs";
	}
	public void Texter_pr(){
		title.text = "PRAYING";
	}
	public void PosiChanger(bool dow){
		ichi = dow;
	}
	public void PosiChanger2(bool dow){
		ni = dow;
	}
	/// <summary>
	/// Steps the selection by id and wraps within 0–2. From no selection (-1), +1 gives card 0 and
	/// -1 gives -2, which wraps to 2. After a deselect, pastnum is -1, so no card slides back.
	/// </summary>
	public void sk_b_side(int id){
		if(deselects <= 0){
			pastnum = actnum;
		}else{
			deselects = 0;
			pastnum = -1;
		}
		get_bt.interactable = true;
		get_bt.alpha = 1f;
		tm =0;
		actnum += id;
		if(actnum > 2){
			actnum = 0;
		}else if(actnum < 0){
			actnum = 2;
		}
		TextChange();
	}
	/// <summary>
	/// Selects card id and shows its name, bonus and description in the current language. A second
	/// press on the same card deselects it.
	/// </summary>
	public void sk_b(int id){
		if(deselects <= 0){
			pastnum = actnum;
			get_bt.interactable = true;
			get_bt.alpha = 1f;
			if(als.word == 2){
				name_.text = sk[selnum[id]].en 
				+ "\n" + ste_t[itmomak[id]] + " + " + omak_p[id];
				flavor_.text = sk[selnum[id]].e_sets;
			}else{
				name_.text = sk[selnum[id]].ja 
				+ "\n" + ste_t[itmomak[id]] + " + " + omak_p[id];
				flavor_.text = sk[selnum[id]].j_sets;
			}
			tm =0;
			// Pressing the selected card again deselects it and disables the get button; deselects
			// records that state.
			if(actnum == id){
				deselects++;
				get_bt.interactable = false;
				get_bt.alpha = 0.5f;
				name_.text = defo[0];
				if(als.word == 2){
					flavor_.text = defo[2];
				}
				else{
					flavor_.text = defo[1];
				}
			}
			// Every card is first snapped home, and tm is reset so the slide restarts from there.
			actnum = id;
			for(int i=0;i<3;i++){
				rct[i].anchoredPosition = vec[i];
			}
		}else{
			// Coming from a deselected state, any card, including the same one, becomes selected
			// again, and nothing slides back.
			pastnum = -1;
			get_bt.interactable = true;
			get_bt.alpha = 1f;
			if(als.word == 2){
				name_.text = sk[selnum[id]].en
				+ "\n" + ste_t[itmomak[id]] + " + " + omak_p[id];
				flavor_.text = sk[selnum[id]].e_sets;
			}else{
				name_.text = sk[selnum[id]].ja
				+ "\n" + ste_t[itmomak[id]] + " + " + omak_p[id];
				flavor_.text = sk[selnum[id]].j_sets;
			}
			tm =0;
			deselects = 0;
			actnum = id;
			for(int i=0;i<3;i++){
				rct[i].anchoredPosition = vec[i];
			}
		}
	}
	/// <summary>
	/// Relies on actnum naming a card; the get button only becomes interactable once sk_b or
	/// sk_b_side has set it. The bonus is skipped when hp is 0 or below.
	/// </summary>
	public void Get_skill_(){
		if(als.plrhp > 0){
			OmakeAct();//おまけ処理
		}
		activer = false;
		skg = true;
		ni = false;
		trans.localPosition = new Vector3(0f,1f,0f);
		ichi = false;
		// Taking a skill empties the food stock and timer and raises the stock limit by 2.
		als.eatnum = 0;
		als.eattime = 0;

		als.eatmax += 2;
		get_bt.interactable = false;
		get_bt.alpha = 0.5f;
		als.sk_act[selnum[actnum]] = true;
		numberChanger();
		// sk_cnt keeps counting past seigen, which makes Reseter and EatSystem treat the slots as
		// full; only icons within the cap are filled.
		if(sk_cnt < seigen){
			sk_min[sk_cnt].color = new Vector4(c_c.color.r,c_c.color.g,c_c.color.b,1f);
			sk_min[sk_cnt].sprite = sk[selnum[actnum]].min;
		}
		sk_cnt++;
		animator.SetBool("open",false);
		StartCoroutine("SkgetAnim");
		// Clearing once lets the next Reseter call set up a new round.
		once = false;
	}

	public void OmakeAct(){
		// Type 0 heals by the amount, capped at max hp. Type 1 raises spmax by the amount in
		// hundredths. Type 2 adds to ap.
		switch(itmomak[actnum]){
			case 0://STた上がる系
				als.plrhp += omak_p[actnum];
				if(als.plrhp > als.plrhp_max){
					als.plrhp = als.plrhp_max;
				}
				break;
			case 1://腹が減る
				als.spmax += omak_p[actnum] * 0.01f;
				break;
			case 2:
				als.ap += omak_p[actnum];
				break;
		}
	}

	void EatSystem(){//ごくごく
		// The timer runs slower by skill 14's stored power, e.g. 0.25 gives 75% speed. When the
		// timer passes zero with stock left, it refills to ep and uses one; with no stock it is
		// held at 0.
		als.eattime -= Time.deltaTime * (1 - als.skl_n[14]);
		if(als.eattime < 0 && als.eatnum > 0){//食べる
			als.eattime = als.ep;//ここに時間
			als.eatnum--;
		}else if(als.eattime <= 0 && als.eatnum == 0){//食え!
			als.eattime = 0f;
		}
		// The gauge shows the fraction of ep left on the timer.
		eat_img.fillAmount = als.eattime/als.ep;
		Eatg.text = als.eatnum + "/" + als.eatmax;
		eatggg.text = "&"+ als.eatnum + "/" + als.eatmax;
		// exceed reports whether every slot is used.
		if(sk_cnt < seigen){
			exceed = false;
		}else{
			exceed = true;
		}
	}

	/// <summary>
	/// Reverses Reseter's time stop, camera pause and shop activation, and ends the card animation.
	/// </summary>
	void Disabler_sk(){
		activer = false;
		pse.timestarter(false);
		mv.PauseRespawn();
		shp.KyotuDisable();
	}

	void numberChanger(){
		// Copies the chosen skill's power into the shared table at its sk index. Indices 9, 15 and
		// 17, as positions in sk, also have immediate effects.
		als.skl_n[selnum[actnum]] = sk[selnum[actnum]].power;
		if(selnum[actnum] == 9){
			// Max hp +1 up to 99, then full heal.
			als.plrhp_max+=1;
			als.plrhp_max = als.plrhp_max > 99 ? 99 : als.plrhp_max;
			als.plrhp = als.plrhp_max;
		}else if(selnum[actnum] == 15){
			als.plrm.bersak();
		}else if(selnum[actnum] == 17){
			// Max hp is cut to half its value and hp set to match, e.g. 10 becomes 5, with 3 ap
			// added.
			als.plrhp = Mathf.Round(als.plrhp_max/2);
			als.plrhp_max = als.plrhp;
			als.ap += 3;
		}
	}

	void TextChange(){
		if(als.word == 2){
			name_.text = sk[selnum[actnum]].en + "\n" + ste_t[itmomak[actnum]] + " + " + omak_p[actnum];
			flavor_.text = sk[selnum[actnum]].e_sets;
		}else{
			name_.text = sk[selnum[actnum]].ja + "\n" + ste_t[itmomak[actnum]] + " + " + omak_p[actnum];
			flavor_.text = sk[selnum[actnum]].j_sets;
		}
	}
	/// <summary>
	/// Converts an angle in degrees and a radius to a point on the circle, e.g. 90° and radius 2
	/// give about (0, 2, 0).
	/// </summary>
	public Vector3 Gp(float angle,float radius){
		float pos_x = Mathf.Cos(angle * (Mathf.PI / 180)) * radius;
		float pos_y = Mathf.Sin(angle * (Mathf.PI / 180)) * radius;

		return new Vector3(pos_x,pos_y,0);
	}

	int seigen;
	public UnityEngine.UI.Text Eatg;
	public UnityEngine.UI.Image eat_img;
	float eat_tm,eat_p;
	IEnumerator SkgetAnim(){
		// Sixteen steps of 0.03 s in real time, so it runs while timeScale is 0. Alpha alternates
		// 0.5 and 1.5, blinking the taken card for about 0.48 s.
		for(int i=0;i<16;i++){
			img[actnum].color = new Vector4(
			img[actnum].color.r,
			img[actnum].color.g,
			img[actnum].color.b,(1 * i % 2) + 0.5f);
			yield return new WaitForSecondsRealtime(0.03f);
		}
		StopCoroutine("SkgetAnim");
		yield return null;
	}
	/// <summary>
	/// Bounds of the random brightness added to the 0.2 base flicker in Update.
	/// </summary>
	const float _MaxBright = 0.2f;
	const float _MinBright = 0.0f;
	public TextMesh eatggg;
}

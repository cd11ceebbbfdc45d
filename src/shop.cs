/*
 * Runs an in-game skill shop that freezes play while it is open. OnAct shows the panel and resets
 * its state, and Rester_nande rolls three distinct items from the shop_database list. Card taps
 * through sk_b and sk_b_side choose which card is raised and described. Buy_act spends als.krmnum
 * on the chosen card and applies its effect to the shared als player values. Update lifts the
 * cards on unscaled time, because Time.timeScale is held at 0, and closes the shop if HP falls to
 * 0. selnum, buyed, actnum and pastnum are the state these methods share.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

//スキルを買って
public class shop : MonoBehaviour {

    public Text title;
    private Animator animator;
    private shop_database shdb;
    private bool activer;
    public Sprite toumei;

    public GameObject[] bs;
    /// <summary>
    /// rct, img, vec and buyed are indexed by card slot 0 to 2, and Awake fills them from the first
    /// three entries of bs.
    /// </summary>
    private RectTransform[] rct = new RectTransform[3];
    public UnityEngine.UI.Button[] bts;
    public RectTransform cursol;
    private Image[] img = new Image[3];
    private bool[] buyed = new bool[3];
    public Sprite[] sss;
    private SpriteRenderer spr;
    public GameObject cont;
    public Text tex;
    public Text ned;
	
    private string[] st_de = new string[2];
	
    /// <summary>
    /// Index into shdb.sd for each of the three cards; every entry is -1 until Rester_nande rolls
    /// them.
    /// </summary>
    private int[] selnum = new int[3];
    private int num;
    /// <summary>
    /// Nonzero after a second tap on the selected card, so the next selection lowers no card.
    /// </summary>
    private int deselects = 0;
    /// <summary>
    /// Drives the card lift; it grows by 10 per real second, so the SmoothStep reaches its end
    /// after 0.1 s.
    /// </summary>
    private float tm;
    /// <summary>
    /// actnum is the raised card and pastnum the card sliding back down; -1 means none, and Update
    /// checks this before indexing.
    /// </summary>
    private int actnum;
    private int pastnum;
    private Vector2[] vec = new Vector2[3];
    public Button buy_bt;

    //まだ買えねえよ;
    public CanvasGroup cvg;
    public RectTransform trans;
	
    private float ooo;
    private RectTransformUtility re ;
    private bool ichi;
    private bool ni;
    private float pt;
    public mover mv;
    public GameObject trmsn;
	
    private float timerk;
    public float haba;
    public float slow;
    private pause pse;
    private string uriki;
    [SerializeField]
    private button_sounds btnsns;
    public GameObject Back;
    public GameObject bar;
    
    
	//一番最初に取る;
    private void Awake(){
		activer = false;			
		actnum = -1;
		pastnum = -1;
		shdb = GetComponent<shop_database>();
	    animator = GetComponent<Animator>();
		// Resting card positions are read once here; every later animation and reset measures from
		// vec.
		for(int  i = 0 ;i < 3 ; i++){
			rct[i] = bs[i].GetComponent<RectTransform>();
			img[i] = bs[i].GetComponent<Image>();
			vec[i] = rct[i].anchoredPosition;
		}
		pse = GameObject.FindGameObjectWithTag("system").GetComponent<pause>();
		// als.word 2 selects English text and any other value selects Japanese, as in TextChange.
		if(als.word == 2){
			uriki = "SOLD OUT";
		}else{
			uriki = "うりきれ";
		}
	}

    //ポーズ解除;
    public void Pbrk(){
        mv.PauseBreaker();
    }
    
    ////スキルを出してくるところ;
    public void Rester_nande(){
        //値段をきめる;
        shdb.sd[2].nedan = 500 + 100 * als.ap;
        actnum = -1;
		pastnum = -1;
		for (int i = 0 ; i < 3 ; i++)
		{
		    selnum[i] = -1;
		    img[i].color = new Vector4(img[i].color.r , img[i].color.g , img[i].color.b , 1);
		    buyed[i] = false;
		    bts[i].interactable = true;
		    rct[i].anchoredPosition = vec[i];
		}
		// Rolls all three cards and retries until the three indices differ; indices up to 6 are
		// drawn directly, so sd needs at least seven entries.
		for (; ; ) {
		    for (int ii = 0; ii < 3; ii++)
		    {
		        //数字決定;
		        int rdm = Random.Range(0, 300);
		        // Below 2 HP the odds out of 300 are 160 for item 0 or 1, 110 for 5 or 6, 25 for
		        // any item and 5 for item 2; item 4 comes only from the any-item bracket.
		        if (als.plrhp < 2)
		        {
		            if (rdm < 160)
		            {
		                num = Random.Range(0, 2);
		            }
		            else if (rdm >= 160 && rdm < 270)
		            {
		                num = Random.Range(5, 7);
		            }
		            else if (rdm >= 270 && rdm < 295)
		            {
		                num = Random.Range(0, shdb.sd.Count);
		            }
		            else
		            {
		                num = 2;
		            }
		        }
		        else if (als.plrhp == als.plrhp_max)
		        {
		            if (rdm < 160)
		            {
		                num = Random.Range(0, 2);
		            }
		            else if (rdm >= 160 && rdm < 240)
		            {
		                num = Random.Range(5, 7);
		            }
		            else if (rdm >= 240 && rdm < 280)
		            {
		                num = Random.Range(4, 5);
		            }
		            else if (rdm >= 280 && rdm < 295)
		            {
		                num = Random.Range(0, shdb.sd.Count);
		            }
		            else {
		                num = 2; ;
		            }
		        }
		        else
		        {
		            // Otherwise the same brackets get 150, 110, 20, 15 and 5 out of 300.
		            if (rdm < 150)
		            {
		                num = Random.Range(0, 2);
		            }
		            else if (rdm >= 150 && rdm < 260)
		            {
		                num = Random.Range(5, 7);
		            }
		            else if (rdm >= 260 && rdm < 280)
		            {
		                num = Random.Range(4, 5);
		            }
		            else if (rdm >= 280 && rdm < 295)
		            {
		                num = Random.Range(0, shdb.sd.Count);
		            }
		            else {
		                num = 2;
		            }
		        }
		        img[ii].sprite = shdb.sd[num].img;
		        selnum[ii] = num;
		    }
		    if (selnum[0] != selnum[1] && selnum[0] != selnum[2] && selnum[1] != selnum[2])
		    {
		        break;
		    }
        }
    }

	public void KyotuActive(){
		Back.SetActive(true);
		bar.SetActive(true);
	}
	public void KyotuDisable(){
		Back.SetActive(false);
		bar.SetActive(false);
	}
	
	
	//大枠の正面に出る;
    public void OnAct(){
        
        // activer gates all of Update's work.
        activer = true;
		KyotuActive();
        mv.PauseBreaker();
        pt = 0.0f;
        
        //View表示;
        animator.SetBool("shop" , true);
        
        //リセット準備;
        cvg.alpha = 0.5f;
        buy_bt.interactable = false;
        tm = 0;
        trans.localPosition = new Vector3(0, 1, 0);
        ichi = false;
        ni = false;
        actnum = -1;
        pastnum = -1;
        deselects = 0;
        pse.timestopper(false);
       
        buy_bt.interactable = false;
        timerk = 0;
        
        //リセット実行;
        
        st_de[0] = "-";
        st_de[1] = "#0";
        tex.text = st_de[0];
        ned.text = st_de[1];
        for (int i = 0; i < 3; i++)
        {
            rct[i].anchoredPosition = vec[i];
        }
    
    }

    public void CloseBurron(){
        buy_bt.interactable = false;
        animator.SetBool("shop" , false);
    
    }
    private void Update () {
        if (activer)
        {
            
            // On death the shop closes itself and clears activer, so this block runs only once.
            if (als.plrhp <= 0.0f) {
                buy_bt.interactable = false;
                animator.SetBool("shop", false);
                Disabler_sh();
                activer = false;
            }
            
            
            // The buy panel drops to y -1.5 only when both flags from PosiChanger and PosiChanger2
            // are true.
            if (buy_bt.interactable)
            {
                if (ichi && ni)
                {
                    trans.localPosition = new Vector3(0, -1.5f, 0);
                }
                else {
                    trans.localPosition = new Vector3(0, 1, 0);
                }
                cvg.alpha = 1;
            }
            else {
                cvg.alpha = 0.5f;
            }
            // SmoothStep from 0 to 0 yields 0 for any pt, so time stays frozen every frame the
            // shop is active; all timing here therefore uses unscaled delta time.
            Time.timeScale = Mathf.SmoothStep(0,0,pt);
            pt += Time.unscaledDeltaTime * 1.6f;
            

            timerk += haba * Time.unscaledDeltaTime;
            
            tm += 10 *  Time.unscaledDeltaTime;
            // Only y changes: the raised card moves up 10 units from rest and the previous card
            // moves back down. If both are the same card, the pastnum write comes last and wins.
            if (actnum >= 0)
            {
                rct[actnum].anchoredPosition = new Vector2(Mathf.SmoothStep(vec[actnum].x, vec[actnum].x, tm), Mathf.SmoothStep(vec[actnum].y, vec[actnum].y + 10, tm));
                if (pastnum >= 0)
                {
                    rct[pastnum].anchoredPosition = new Vector2(Mathf.SmoothStep(vec[pastnum].x, vec[pastnum].x, tm), Mathf.SmoothStep(vec[pastnum].y + 10, vec[pastnum].y, tm));
                }
            }
        }

    }
    
    public void PosiChanger(bool dow){
        ichi = dow;
        
    }

    public void PosiChanger2(bool dow){
        ni = dow;
    
    }

    /// <summary>
    /// Steps the selection by id, normally +1 or -1, and wraps across the three cards: from none
    /// (-1), +1 gives 0 and -1 gives -2, which wraps to 2.
    /// </summary>
    public void sk_b_side(int id)
    {
        
        // deselects > 0 means the previous card was deselected by a second tap. In that case no card
        // is animated back down.
        if (deselects <= 0)
        {
            pastnum = actnum;
        }
        else {
            deselects = 0;
            pastnum = -1;
        }
        
        buy_bt.interactable = true;
        tm = 0;
        actnum += id;
        if (actnum > 2)
        {
            actnum = 0;
        }
        else if (actnum < 0)
        {
            actnum = 2;
        }
        TextChange(actnum);

    }

    



    //いま、なにが表示されてるのか　でかいて;

    private void TextChange(int id)
    {
        // A sold card shows the sold-out label and "#-" instead of its name, description and
        // price.
        if (als.word == 2)
        {

            if (!buyed[id])
            {

                tex.text = shdb.sd[selnum[id]].en + "\n\n" + shdb.sd[selnum[id]].en_fr;
            }
            else {
                tex.text = "SOLD OUT";
            }

        }
        else {
            if (!buyed[id])
            {


                tex.text = shdb.sd[selnum[id]].ja + "\n\n" + shdb.sd[selnum[id]].ja_fr;
            }
            else {
                tex.text = "うりきれ";
            }
        }


        if (!buyed[id])
        {
            ned.text = "#" + shdb.sd[selnum[id]].nedan;
        }
        else {
            ned.text = "#-";
        }
    }

    /// <summary>
    /// Produces the same text as TextChange; sk_b uses it for direct taps.
    /// </summary>
    private void Text_core(int id)
    {
        if (als.word == 2)
        {
            if (!buyed[id])
            {

                tex.text = shdb.sd[selnum[id]].en + "\n\n" + shdb.sd[selnum[id]].en_fr;
            }
            else
            {
                tex.text = "SOLD OUT";
            }

        }
        else {
            if (!buyed[id])
            {


                tex.text = shdb.sd[selnum[id]].ja + "\n\n" + shdb.sd[selnum[id]].ja_fr;
            }
            else
            {
                tex.text = "うりきれ";
            }
        }


        if (!buyed[id])
        {
            ned.text = "#" + shdb.sd[selnum[id]].nedan;
        }
        else
        {
            ned.text = "#-";
        }
    }

    /// <summary>
    /// Tapping the card that is already selected deselects it. deselects counts this and the buy button
    /// is disabled.
    /// </summary>
    public void sk_b(int id)
    {
        // The old card becomes pastnum so that it slides down.
        if (deselects <= 0)
        {
            pastnum = actnum;
            
            buy_bt.interactable = true;
            Text_core(id);
            tm = 0;
            // Tapping the raised card again makes pastnum equal actnum, so Update lowers it, and
            // the placeholders replace the text written just above.
            if (actnum == id)
            {
                deselects++;
                buy_bt.interactable = false;
                tex.text = st_de[0];
                ned.text = st_de[1];
            }
            actnum = id;
            // Snapping every card to rest first keeps a card from an interrupted animation from
            // staying halfway.
            for (int i = 0; i < 3; i++)
            {
                rct[i].anchoredPosition = vec[i];
            }

        }
        else
        {
            // After a deselect no card is up, so nothing is lowered.
            pastnum = -1;
            
            buy_bt.interactable = true;
            Text_core(id);
            tm = 0;
            deselects = 0;
            actnum = id;
            for (int i = 0; i < 3; i++)
            {
                rct[i].anchoredPosition = vec[i];
            }

        }

       

    }
    
    /// <summary>
    /// Relies on actnum being a valid card; buy_bt only becomes interactable after sk_b or
    /// sk_b_side has set it.
    /// </summary>
    public void Buy_act(){
        // An affordable, unsold card is charged its nedan and its effect is applied; the effect
        // branches below are tried in order, so an item that matches several gets only the first.
        if (als.krmnum >= shdb.sd[selnum[actnum]].nedan && !buyed[actnum]){
            tex.text = uriki;
            ned.text = "#-";
            buyed[actnum] = true;
            
            StartCoroutine("BuyAnim");

            
            als.krmnum -= shdb.sd[selnum[actnum]].nedan;
            // dochi items outside IDs 4 to 7 heal by ste, clamped to plrhp_max.
            if (shdb.sd[selnum[actnum]].dochi && (shdb.sd[selnum[actnum]].ID < 5 || shdb.sd[selnum[actnum]].ID > 7) && shdb.sd[selnum[actnum]].ID != 4){
                als.plrhp += shdb.sd[selnum[actnum]].ste;
                if (als.plrhp > als.plrhp_max) {
                    als.plrhp = als.plrhp_max;
                }
            }else if(!shdb.sd[selnum[actnum]].dochi && shdb.sd[selnum[actnum]].ID >= 0 && shdb.sd[selnum[actnum]].ID <= 1){
			    // ste is a percentage here: ste 20 adds 0.2 to spmax.
			    als.spmax += shdb.sd[selnum[actnum]].ste * 0.01f;
            }else if(shdb.sd[selnum[actnum]].ID == 5){
                als.ap += 1;
            }else if (shdb.sd[selnum[actnum]].ID >= 6){
                als.plrhp_max += shdb.sd[selnum[actnum]].ste;
                als.plrhp_max = als.plrhp_max > 99 ? 99 : als.plrhp_max;
            }else if(shdb.sd[selnum[actnum]].ID == 4){
                als.plrhp_max += 1;
                als.plrhp_max = als.plrhp_max > 99 ? 99 : als.plrhp_max;
                als.plrhp += als.plrhp_max / 2;
                if (als.plrhp > als.plrhp_max) {
                    als.plrhp = als.plrhp_max;
                }
            }
            for(int i = 0 ; i < 3 ; i ++){
				rct[i].anchoredPosition = vec[i];
				
			}
            btnsns.Sounds(0);

        }else if(als.krmnum < shdb.sd[selnum[actnum]].nedan && !buyed[actnum]){
            // Turning trmsn off and then on restarts it, so its message replays on each failed
            // tap.
            trmsn.SetActive (false);
            trmsn.SetActive (true);
            btnsns.Sounds (2);
        }else {
		    // An already-sold card flashes again and plays the error sound without charging.
		    StartCoroutine("BuyAnim");
            btnsns.Sounds (2);
        }
    }
    
    /// <summary>
    /// Reverses OnAct's setup: it hides the shared back and bar objects and calls the pause
    /// counterparts.
    /// </summary>
    private void Disabler_sh(){
        activer = false;
	    KyotuDisable();
        pse.timestarter(false);
        mv.PauseRespawn();
    }
    private IEnumerator BuyAnim(){
        // The card index is copied because actnum can change during the flashing. Each of the 16
        // steps waits 0.03 real seconds (about 0.48 s in all), since time is frozen. Even steps
        // show the buy panel at alpha 0 and the card at 1, and odd steps the reverse, so at i = 15
        // the panel ends visible and the card transparent.
        int card = actnum;
        for (int i = 0; i < 16; i++)
        {
            cvg.alpha = i % 2;
            img[card].color = new Vector4(img[card].color.r, img[card].color.g, img[card].color.b, (i + 1) % 2);
            yield return new WaitForSecondsRealtime(0.03f);
        }
        StopCoroutine("BuyAnim");
        yield return null;
    }

    private IEnumerator CrossAnim(){
        for(;;){
            for(int i = 0 ;i < 6 ; i++){
                spr.sprite = sss[i];
                yield return new WaitForSecondsRealtime(0.03f);
            }
            yield return null;
        }
    }

    //データ管理
    [System.Serializable]

    public class ShopData{
        public string ja;
        public string en;
        public int ID;
        public int nedan;
        public int ste;
        public bool dochi;
        public string ja_fr;
        public string en_fr;
        public Sprite img;
        public ShopData(string j , string e , int i , int ne , int stat , bool isDochi , string jf , string ef , Sprite s){
            ja= j; en = e ; ID = i;
            nedan = ne; ste = stat; dochi = isDochi;
            ja_fr = jf; en_fr = ef; img = s;
        }
    }
    
}

/// <summary>
/// Holds the item list set in the Inspector; shop reads it by the indices in selnum.
/// </summary>
public class shop_database : MonoBehaviour {
	public List<Shopdata> sd = new List<Shopdata>();
}
/// <summary>
/// One shop item. ID selects the effect in Buy_act, nedan is the price and ste the effect amount,
/// and dochi chooses between the heal branch and the others. ja/en and ja_fr/en_fr are the name and
/// description in each language.
/// </summary>
[System.Serializable]
public class Shopdata{
	public string ja;
    public string en;
    public int ID;
    public int nedan;
    public int ste;
    public bool dochi;
    public string ja_fr;
    public string en_fr;
    public Sprite img;
    public Shopdata (string j , string e , int i , int ne , int stat , bool isDochi , string jf , string ef , Sprite s){
        ja= j; en = e ; ID = i;
        nedan = ne; ste = stat; dochi = isDochi;
        ja_fr = jf; en_fr = ef; img = s;
    }
}

/*
 * Runs a timed enemy-wave room. RoomActiver opens a pooled gate below a spot, points the camera at
 * this object and picks a gravity strength, agpow. ea_starter starts enemyActived, which refills
 * four slots with enemies tagged by er_hp_acter, whose disable calls HpDowner. act works as a
 * state machine: 1 runs the wave and timer, 2 fades out while geneStopped spawns a reward, 3
 * holds, and ItemGetter applies the reward and resets act to 0.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class enemy_room : MonoBehaviour {

	private int act;

	private camerasys cas;
	private Transform camt;
	private GameObject player;

	public float ene_hp;
	private GameObject gauge;
	private enemyDataBase edb;
	private CanvasGroup ge_gp;

	public UnityEngine.UI.Text txt;

	public Image ggg;

	public GameObject effec;
	public GameObject anim;
	public GameObject gate;
	private GameObject g_n;

	private float tm;

	private float kiltm;

	public shop_database shdb;
	public GameObject bnsitm;
	public GameObject bnsefc;

	public GameObject[] obs;

	private ParticleSystem prs;
	private SpriteRenderer spsp;

	private float ghp_;
	private int actnum;

	private Transform posi;

	private float agpow;

	private int itmn;

	void Awake()
	{
		gauge = GameObject.FindGameObjectWithTag ("ene_g");
		ge_gp = gauge.GetComponent<CanvasGroup> ();
		ggg= gauge.transform.FindChild ("ggg").GetComponent<Image> ();
		edb = GameObject.FindGameObjectWithTag ("system").GetComponent<enemyDataBase> ();
		 cas= GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<camerasys> ();
		camt = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		player = GameObject.FindGameObjectWithTag ("player");
	}
	void OnEnable()
	{
		ge_gp.alpha = 0;
		act = 0;
		anim.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if (act==1) {
			// SmoothStep clamps tm, so the gate rises from spot y - 3 to y - 2.4 over the first
			// second.
			g_n.transform.position = new Vector3 (0, Mathf.SmoothStep (posi.position.y - 3, posi.position.y - 2.4f, tm), 1.4f);
			ge_gp.alpha += 5 * Time.deltaTime;
			// Gravity stays at -agpow, between -0.3 and -0.7, through states 1 to 3.
			als.grav = -agpow;
			tm += 1 * Time.deltaTime;
			// kiltm starts at 30 in enemyActived. Once it runs out, the text switches to "time
			// out", and ItemSelecter keeps the previous itmn.
			if (kiltm > 0) {
				txt.text = "speed kill" + kiltm.ToString ("00.0") + "s";
				kiltm -= 1*Time.deltaTime;
			} else {
				txt.text = "time out";
			}
			ggg.fillAmount = ghp_ / erd [actnum].enehp;
			// PingPong oscillates the gate alpha between 0 and agpow.
			spsp.color = new Vector4 (1, 1, 1, Mathf.PingPong (tm, agpow));
			if (ghp_ <= 0) {
				StopCoroutine ("enemyActived");
				StartCoroutine ("geneStopped");
				prs.Stop ();
				act = 2;
			}
		}else if (act == 2) {
			als.grav = -agpow;
			tm += 1 * Time.deltaTime;
			ge_gp.alpha -= 5 * Time.deltaTime;
			spsp.color = new Vector4 (1, 1, 1, Mathf.SmoothStep (agpow, 0, tm));
			// The tm - 1 argument holds the gate for one second before it sinks to y - 4.
			g_n.transform.position = new Vector3 (0, Mathf.SmoothStep (posi.position.y - 2.4f, posi.position.y - 4, tm - 1), 1.4f);
		}else if (act == 3) {
			als.grav = -agpow;
		}else {
		}
	}
	public List<er_data> erd=new List<er_data>();

	[Serializable]
	public class er_data{
		public int enehp;
		public int[] enes;
		public er_data(int[] eee)
		{
		}
	}

	public void RoomActiver(int i,Transform spot)
	{
		if (act == 0) {
			posi = spot;
			actnum = i;
			act = 1;
			gauge.SetActive (true);
			ghp_ = erd [actnum].enehp;
			cas.plr = gameObject;
			anim.SetActive (true);
			tm = 0;
			// The integer range 3..7 gives agpow of 0.3 to 0.7, and the gate particles start at
			// agpow + 0.1.
			agpow = UnityEngine.Random.Range (3, 8) * 0.1f;
			g_n= ObjectPool.instance.GetGameObject (gate, posi.position + new Vector3 (0, -2.4f, 0), transform.rotation);
			prs = g_n.GetComponent<ParticleSystem> ();
			spsp = g_n.GetComponent<SpriteRenderer> ();
			prs.startSpeed = agpow+0.1f;
		}
	}

	public void HpDowner()
	{
		// Decremented once for each disabled tagged enemy. The wave ends when this reaches 0.
		ghp_--;
	}

	public void ea_starter()
	{
		// obs is sized to enehp, and enemyActived reads indices 0 to 3, so enehp must be at least
		// 4.
		obs = new GameObject[erd[actnum].enehp];
		StartCoroutine ("enemyActived");
	}
	public void ItemGetter()
	{
		// With dochi set, ste is added to hp, and overshooting the cap raises the max by one and
		// fills hp. For example, hp 3, max 4 and ste 2 give max 5 and hp 5. Otherwise spmax rises
		// by ste / 100.
		if (shdb.sd [itmn].dochi) {
			als.plrhp += shdb.sd [itmn].ste;
			if (als.plrhp > als.plrhp_max) {
				als.plrhp_max++;
				als.plrhp = als.plrhp_max;
			}
		}else{
			als.spmax += shdb.sd[itmn].ste * 0.01f;
		}

		GameObject efc = ObjectPool.instance.GetGameObject (bnsefc, als.plrt.position, transform.rotation);
		effect_word ew = efc.GetComponent<effect_word> ();
		ew.sss = shdb.sd [itmn].ja_fr;

		ObjectPool.instance.ReleaseGameObject (g_n);
		cas.plr = player;
		act = 0;
	}
	IEnumerator enemyActived()
	{
		int genum = 0;
		for (int i = 0; i < 1; i++) {
			kiltm = 30;
			yield return new WaitForSeconds (1);
		}
		while (true) {
			for (int i = 0; i < 4; i++) {
				
				// A slot is refilled only while ExistorActive holds for it and fewer than enehp
				// enemies have spawned. After a spawn the coroutine waits 3 s, otherwise 0.1 s.
				if (obs [i].ExistorActive () && genum < erd [actnum].enehp) {
					int en_dec =UnityEngine.Random.Range(0,erd[actnum].enes.Length);
				ObjectPool.instance.GetGameObject (effec, posi.position, posi.rotation);
				yield return new WaitForSeconds (0.1f);
					GameObject obj =ObjectPool.instance.GetGameObject (edb.ene [erd[actnum].enes[en_dec]].prf, posi.position, posi.rotation);
				obs[i]=obj;
					obs[i].AddComponent<er_hp_acter> ();
					genum++;	
				yield return new WaitForSeconds (3);
				} else {
					yield return new WaitForSeconds (0.1f);
				}
			}
		}

	}

	void ItemSelecter()
	{
		// a is 0 to 299. With hp below 2: 60% pick items 0 to 2, 30% pick item 3 and 10% pick any
		// item. Otherwise the split is 60%, about 36.7% and about 3.3%.
		int a = UnityEngine.Random.Range (0, 300);
		if (kiltm > 0) {
			if (als.plrhp < 2) {
				if (a < 180) {
					itmn = UnityEngine.Random.Range (0, 3);
				} else if (a >= 180 && a < 270) {
					itmn = UnityEngine.Random.Range (3, 4);
				} else {
					itmn = UnityEngine.Random.Range (0, shdb.sd.Count);
				}
			} else {
				if (a < 180) {
					itmn = UnityEngine.Random.Range (0, 3);
				} else if (a >= 180 && a < 290) {
					itmn = UnityEngine.Random.Range (3, 4);
				} else {
					itmn = UnityEngine.Random.Range (0, shdb.sd.Count);
				}
			}
		} else {
		}
	}
	IEnumerator geneStopped()
	{
		for (int i = 0; i < 1; i++) {
			tm = 0;
			ge_gp.alpha = 1;
			ItemSelecter();
			anim.SetActive (false);
		}
		while (true) {
			// Reaching state 0 through ItemGetter ends this coroutine. State 2 spawns the reward
			// once and moves to 3.
			if (act == 0) {
				StopCoroutine ("geneStopped");
				yield return null;
			}else if (act == 2) {
				yield return new WaitForSeconds (3);
				ObjectPool.instance.GetGameObject (effec, posi.position + new Vector3 (0, 0.6f, 0), posi.rotation);
				yield return new WaitForSeconds (0.1f);
				GameObject ge = ObjectPool.instance.GetGameObject (bnsitm, posi.position + new Vector3 (0, 0.6f, 0), transform.rotation);
				SpriteRenderer ss = ge.GetComponent<SpriteRenderer> ();
				ss.sprite = shdb.sd [itmn].img;
				act = 3;
				yield return null;
			} else {
				yield return null;
			}
		}
	}
}

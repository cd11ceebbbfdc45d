/*
 * Tracks hit points, freezing and death for a pooled 2D enemy. OnEnable resets per-spawn state and
 * sets hp from the enemyDataBase entry at mynum. The first "eneactiver" contact switches on mnb,
 * and Update pauses mnb while the enemy is frozen. OnTriggerEnter2D takes damage according to the
 * other object's tag and name, then calls EnemydeathPtn. When hp is zero or below, EnemydeathPtn
 * pays rewards into the shared als state and returns the object to the ObjectPool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemy_hp : MonoBehaviour {

	public int maxhp;
	public int hp;

	public GameObject del;
	public GameObject del_n;
	public GameObject del_b;
	public GameObject del_e;

	public GameObject dmg;

	public bool muteki;

	private enemyDataBase edb;

	public int mynum;

	private int dn;

	public GameObject krmstn;
	private stone_particle stp;

	private knockback kn;

	private guage_actkarma gkr;

	public GameObject uturibi;

	private bool once;

	public MonoBehaviour mnb;

	private bool iced;
	private float ictm;

	[SerializeField]
	private GameObject ob;

	public GameObject ice_block;

	public GameObject eatup;

	private int adkr;

	public GameObject kyuukon;

	public GameObject hppls;

	static private Dictionary<string,int> xr;

	private void Awake()
	{
		// Awake runs once per object, so these lookups survive pooling; a scene object tagged
		// "system" with an enemyDataBase must already exist when it runs.
		edb = GameObject.FindGameObjectWithTag("system").GetComponent<enemyDataBase>();

		kn = GetComponent<knockback> ();
	}

	private void OnEnable()
	{
		adkr = 0;
		ictm = 0;
		ob = gameObject;
		dn = 0;

		iced = false;
		mnb.enabled = false;

		once = false;

		int trb = edb.ene[mynum].tribe;

		// Tribes 0 and 3 keep the base value; other tribes gain one hp per player level, so maxhp
		// 4 at level 3 gives 7.
		if (trb == 3 || trb == 0) {
		
		hp = maxhp;
		} else {
		
		hp = maxhp + als.lvl * 1;
		}


	}

	private void Update()
	{
		if (once) {
			if (!iced) {
				mnb.enabled = true;
			} else {
				mnb.enabled = false;
				ictm += Time.deltaTime*1;
				if(ictm>=3)ice_break ();

			}
		}
	}

	private void ice_break()
	{
		// ob holds the enemy itself until a block is spawned, so the clone-name check keeps this
		// method from destroying the enemy. ob is cleared before Destroy, so a repeat call does
		// nothing, and each thaw costs 3 + als.ap hp.
		if (iced &&ob!=null&&ob.name=="ice_block(Clone)")
		{
			iced = false;
			ictm = 0;
			var iceObj = ob;
			ob = null;
			Destroy(iceObj);

			hp-=3+als.ap;

		}
	}

	private void OnDisable()
	{
		ice_break ();
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		// Activation comes before the muteki check, so an invulnerable enemy still starts moving
		// but takes no damage and skips EnemydeathPtn.
		if (!once) {
			if (c.gameObject.tag == "eneactiver") {
				mnb.enabled = true;
				once = true;
			}
		}


		if (muteki) {
			return;
		}

		if (c.gameObject.tag == "atk") {
			if (c.gameObject.name=="blaze_ice")
			{
				if (!iced) {
					hp = hp;

					if (hp > 0) {
						ob = Instantiate (ice_block, transform.position, Quaternion.Euler (0, 0, 0));
						var idble = ob.GetComponent<ice_block> ();
					
						idble.trs = gameObject.transform;
					}

					iced = true;
				} else {
				}
			}
			else if (c.gameObject.name == "tkl") {
				// A frozen enemy takes 5 + als.ap instead of 3 + als.ap, and then the thaw damage
				// on top.
				if (!iced) {
					hp -= 3 + als.ap;
				} else {
					hp -= 5 + als.ap;
				}
				ice_break ();
			} else if (c.gameObject.name == "uturibi" || c.gameObject.name=="hadow") {
				hp -= 2;
				ice_break ();
			} else if (c.gameObject.name == "bubble_barrier" || c.gameObject.name == "boxbreak") {
				hp--;
				ice_break ();
			} else {
				hp -= als.akp + als.ap;
				ice_break();
			}
			// With skill 3 active, a kill by anything but uturibi spawns pooled uturibi objects: a
			// roll of 0–70 gives one, 71–85 gives two and 86–99 gives three.
			if (hp <= 0 && als.sk_act [3]&&c.name!="uturibi") {
				int roll = Random.Range (0, 100);
				int j = (roll <= 70) ? 1 : (roll>70 && roll<=85)?2:3;
				for (int i = 0; i < j; i++) {
					ObjectPool.instance.GetGameObject (uturibi, transform.position, Quaternion.Euler (0, 0, 0));
				}

				ice_break ();
			}
		
		} else if (c.gameObject.tag == "soul") {
			als.plrm.Eating(true);

			if (edb.ene [mynum].tribe == 2) {
				int i = Random.Range (50, 100);
				if (i >= 50) {
					ObjectPool.instance.GetGameObject (del_b, transform.position, Quaternion.Euler (0, 0, 0));
				} else {
					hp -= 1+als.ap;
				}
			} else {
				Debug.Log ("uouou" + (1 + als.ap));
				hp -= 1+als.ap;
			}

			ice_break();

		} else if (c.gameObject.tag == "player") {
			hp--;

			if (hp <= 0) {
			}
		}
		EnemydeathPtn(c);
	}


	void EnemydeathPtn(Collider2D c)
	{
		var ctag = c.gameObject.tag;
		// A kill first adds to the tally and shakes the camera, then pays out by tag, thaws and
		// returns to the pool; a hit that leaves hp positive only spawns dmg.
		if (hp <= 0) {
			als.kills [mynum]++;

			als.cs.ShakeStart ();


			switch (ctag) {
			case "player":

				ObjectPool.instance.GetGameObject (del_n, transform.position, Quaternion.Euler (0, 0, 0));

				break;
			case "soul":

				// Tribe 0 adds 3 plus skill 18's value to eatnum, tribe 1 adds 1 and runs
				// Karmamath, tribe 2 adds 1 plus skill 18's value, and tribe 3 adds nothing; every
				// branch resets eattime and counts a bite.
				if (edb.ene [mynum].tribe == 0) {
					als.eatnum += 3+(int)als.skl_n [18];
					als.eattime = als.ep;

					var word = ObjectPool.instance.GetGameObject (eatup, c.transform.position, Quaternion.Euler (0, 0, 0));
					word.GetComponent<effect_word> ().sss="&+"+(3+(int)als.skl_n [18]);
					ObjectPool.instance.GetGameObject (del_e, c.transform.position, Quaternion.Euler (0, 0, 0));
					adkr += 3;

					@record.bites++;

				} else if (edb.ene [mynum].tribe == 1) {

					als.eattime =als.ep;
					als.eatnum++;
					var word = ObjectPool.instance.GetGameObject (eatup, transform.position, Quaternion.Euler (0, 0, 0));
					word.GetComponent<effect_word> ().sss="&+"+1;

					ObjectPool.instance.GetGameObject (del_e, transform.position, Quaternion.Euler (0, 0, 0));

					@record.bites++;

					Karmamath();
					
				} else if (edb.ene [mynum].tribe == 2) {
			
					als.eattime = als.ep;
					als.eatnum+=1+(int)als.skl_n [18];

					var word = ObjectPool.instance.GetGameObject (eatup, transform.position, Quaternion.Euler (0, 0, 0));
					word.GetComponent<effect_word> ().sss="&+"+(1+(int)als.skl_n [18]);

					ObjectPool.instance.GetGameObject (del_e, transform.position, Quaternion.Euler (0, 0, 0));

					@record.bites++;

				} else if (edb.ene [mynum].tribe == 3) {

					als.eattime = als.ep;
					als.eatnum=als.eatnum;

					var word = ObjectPool.instance.GetGameObject (eatup, transform.position, Quaternion.Euler (0, 0, 0));
					word.GetComponent<effect_word> ().sss="&+0";
					ObjectPool.instance.GetGameObject (del_e, transform.position, Quaternion.Euler (0, 0, 0));

					@record.bites++;

					adkr += 3;
				}
				als.plrm.Hadow();
				als.combo++;
				als.ctime = 1;

				break;
			case "atk":

				if (edb.ene [mynum].tribe >= 1) {
					ObjectPool.instance.GetGameObject (del, transform.position, Quaternion.Euler (0, 0, 0));
					adkr += 3;
				} else if (edb.ene [mynum].tribe == 0) {
					ObjectPool.instance.GetGameObject (del_n, transform.position, Quaternion.Euler (0, 0, 0));
				}

				// StartCoroutine runs Stonegene up to its first yield at once, so the stones spawn
				// here, including the 3 adkr just added, before the pool release below.
				StartCoroutine ("Stonegene");
				als.combo++;
				als.ctime = 1;
				break;
			}
			ice_break();
			ObjectPool.instance.ReleaseGameObject (gameObject);
		} else if (ctag == "player" || ctag == "soul" || ctag == "atk") {
			ObjectPool.instance.GetGameObject (dmg, transform.position, Quaternion.Euler (0, 0, 0));
		}
	
	}

	IEnumerator Stonegene()
	{
		while (true) {
			// com is 0.3 per level up to level 3, plus 0.2 × combo/15, or a flat 0.5 from combo
			// 30. For example, level 2, combo 15, karma 10 and adkr 3 give com 0.8 and de =
			// (int)(13 × 1.8) = 23, which pays out as four big stones worth 20 and three small
			// ones.
			float com = (als.lvl <= 3) ? als.lvl * 0.3f : 3 * 0.3f;
		
			com = (als.combo >= 30) ? com + 0.5f : (als.combo / 15f) * 0.2f + com;

			var de = (int)((edb.ene[mynum].karma+adkr) * (1 + com));
			for (int i=0;i<de/5;i++){
				var ks=ObjectPool.instance.GetGameObject(edb.krmst_big,transform.position,Quaternion.Euler(0,0,0));
				stp=ks.GetComponent<stone_particle>();
				stp.thistrb=edb.ene[mynum].tribe;
			}
			for (int i=0;i<de%5;i++){
				var ks=ObjectPool.instance.GetGameObject(edb.krmst,transform.position,Quaternion.Euler(0,0,0));
				stp=ks.GetComponent<stone_particle>();
				stp.thistrb=edb.ene[mynum].tribe;

			}
			Debug.Log("カルマ"+de);
			ObjectPool.instance.ReleaseGameObject (gameObject);
			ice_break();
			StopCoroutine("Stonegene");
			yield return null;
		}
	}

	void Karmamath()
	{
		if (edb.ene [mynum].mind == 0) {
			als.g_slmn--;
		} else if (edb.ene [mynum].mind == 1) {
		
		} else if (edb.ene [mynum].mind == 2) {
			als.g_slmn++;
		}

		if (edb.ene [mynum].tribe == 0) {
		} else if (edb.ene [mynum].tribe == 1) {
			// With skill 10 active, each call advances a counter. When it reaches 15, it resets
			// and the player regains 1 hp, capped at plrhp_max, and the text shows +1 only if hp
			// actually rose. kyuukon spawns on every call.
			if (als.sk_act [10]) {
				als.skl_n [10]++;
				if (als.skl_n [10] >= 15f) {
					als.skl_n [10] = 0;
					als.plrhp++;
					if (als.plrhp > als.plrhp_max) {
						als.plrhp = als.plrhp_max;

						var word = ObjectPool.instance.GetGameObject (hppls, transform.position, transform.rotation);
						word.GetComponent<effect_word> ().sss="¥+0";
							
					} else {

						var word = ObjectPool.instance.GetGameObject (hppls, transform.position, transform.rotation);
						word.GetComponent<effect_word> ().sss="¥+1";
						
					}
				}
				ObjectPool.instance.GetGameObject (kyuukon, transform.position, transform.rotation);
			}
		} else if (edb.ene [mynum].tribe == 2) {
		}


	}

}

/*
 * Floating bonus item that picks a random database entry on enable, bobs up and down, and blinks
 * brighter. When a player, soul or atk collider touches it while als.plrhp is above zero, it
 * applies the entry's effect to the shared als stats. It then spawns a breaker and a word effect
 * at the player, scatters stones and returns itself to the pool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine.Rendering;

public class itembonus_ : MonoBehaviour {
	private enemy_room er;
	private float timerk;
	public float haba;
	public float slow;
	public TextMesh txl;
	public SpriteRenderer lgt;
	private SpriteRenderer spr;
	private Vector4 col;
	private WaitForSeconds wa;
	private item_nora_database itdb;
	private int num;
	public GameObject bnsefc;
	public GameObject breaker;
	public GameObject[] krmstn;

	private void Awake(){
		wa = new WaitForSeconds (0.06f);
		spr = GetComponent<SpriteRenderer> ();
		// col keeps the starting sprite color, so the blink and the text fade are based on it.
		col = spr.color;
		itdb = GameObject.FindGameObjectWithTag ("system").GetComponent<item_nora_database> ();
	}

	void OnEnable(){
		timerk = 0;
		itemRand ();
		txl.color = new Vector4 (col.x, col.y, col.z, 0);
		lgt.color = new Vector4 (1, 1, 1, Random.Range (0.6f, 0.9f));
		StartCoroutine ("tenmetsu");
	}

	void itemRand(){
		// rand 0 to 299 splits into 150, 100 and 50 cases, and integer Random.Range excludes its
		// top bound, so these give num 0, num 1, or num 0 to 2.
		int rand = Random.Range (0, 300);
		if (als.plrhp >= 2) {
			if (rand < 150) {
				num = Random.Range (0, 1);
			} else if (rand >= 150 && rand < 250) {
				num = Random.Range (1, 2);
			} else {
				num = Random.Range (0, 3);
			}
		} else {
			if (rand < 150) {
				num = Random.Range (0, 1);
			} else if (rand >= 150 && rand < 250) {
				num = Random.Range (1, 2);
			} else {
				num = Random.Range (0, 3);
			}
		}
		spr.sprite = itdb.lis [num].ss;
	}

	void Update(){
		timerk += haba * Time.deltaTime;
		transform.position = transform.position
			+ new Vector3 (0 , Mathf.Sin (timerk * 1f)*slow*Time.deltaTime*80 , 0);
	}

	void OnTriggerEnter2D(Collider2D c){
		if (als.plrhp > 0) {
			if (c.gameObject.tag == "player" || c.gameObject.tag == "soul" || c.gameObject.tag == "atk") {
				// dochi picks the stat: 1 heals by ste capped at plrhp_max, 0 raises spmax by ste
				// hundredths (ste 5 adds 0.05), and 2 adds ste to ap.
				switch (itdb.lis [num].dochi) {
				case 1:
					als.plrhp += itdb.lis [num].ste;
					if (als.plrhp > als.plrhp_max) {
						als.plrhp = als.plrhp_max;
					}
					break;
				case 0:
					als.spmax += itdb.lis [num].ste * 0.01f;
					break;
				case 2:
					als.ap += itdb.lis [num].ste;
					break;
				}
				ObjectPool.instance.GetGameObject (breaker, transform.position, transform.rotation);
				GameObject g = ObjectPool.instance.GetGameObject (bnsefc, als.plrt.position, transform.rotation);
				g.GetComponent<effect_word> ().sss = itdb.lis [num].fre;
				Stones ();
				ObjectPool.instance.ReleaseGameObject (gameObject);
			}
		}
	}

	void Stones(){
		// rd from 5 to 19 splits into large stones (rd / 5) and small ones (rd % 5); for example,
		// rd 13 gives two krmstn[1] and three krmstn[0].
		int rd = Random.Range (5, 20);
		als.cs.ShakeStart ();
		for (int i = 0; i < rd / 5; i++) {
			ObjectPool.instance.GetGameObject (krmstn [1], transform.position, transform.rotation);
		}
		for (int i = 0; i < rd % 5; i++) {
			ObjectPool.instance.GetGameObject (krmstn [0], transform.position, transform.rotation);
		}
	}

	IEnumerator tenmetsu(){
		while (true) {
			for (int i = 1; i < 3; i++) {
				// i takes only 1 and 2, so the color alternates every 0.06 s between col plus 0.5
				// per channel and col itself.
				spr.color = new Vector4 (col.x+((i)%2)*0.5f,col.y + ((i) % 2) * 0.5f, col.z + ((i ) % 2) * 0.5f, 1);
				yield return wa;
			}
		}
	}
}

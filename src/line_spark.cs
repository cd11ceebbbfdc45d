/*
 * Moves an emitter with receiver copies in eased vertical steps between levels and fires a spark
 * between them on alternate steps. Awake creates five receivers once and ReStart places them on
 * each enable. Update advances the step value p and the offset yp, and Stopper flashes the spark
 * while movement pauses. Leaving destroyarea hides everything and returns the object to the pool.
 */
using UnityEngine;
using System.Collections;

public class line_spark : MonoBehaviour {
	public GameObject spark;
	public GameObject receiver;
	public SpriteRenderer[] tama;
	public float yp;
	public int ptn;

	[SerializeField]
	[Range(0,1)]
	public float p;
	private float ma;
	private float mi;
	private float tm;
	public float speed;
	public float sub;
	public float hy;
	public float ly;
	private GameObject[] res;
	private Vector3 vec;
	private Vector3[] rev;
	private bool act;
	private float stop;
	private float sty;
	private float gty;
	public float counter;
	public float stp;
	public float trc;
	public float lv;
	public float recx;
	private float level;
	private bool pa;
	private bool once;
	private Vector4 defc;


	private float nega;

	void Awake(){
		act = false;
		pa = false;
		once = false;
		defc = tama [0].color;
		res = new GameObject[5];
		rev = new Vector3[5];
		for (int i = 0; i < 5; i++) {
			res [i] = Instantiate (receiver, transform.position, transform.rotation);
			// tama needs at least six entries: slot 0 is this object's own, and receiver i fills
			// slot i + 1.
			tama [i + 1] = res [i].transform.FindChild ("tama").GetComponent<SpriteRenderer> ();
		}
		foreach (GameObject g in res) {
			g.SetActive (false);
		}
	}

	void OnEnable(){
		StartCoroutine ("ReStart");
	}

	void OnDestroy (){
		for (int i = 0; i < 5; i++) {
			Destroy (res [i]);
			res [i] = null;
		}

	}

	IEnumerator ReStart(){
		while (true) {
			yield return new WaitForEndOfFrame ();
			sty = hy * 2 - ly;
			gty = hy * 2 - ly;
			mi = 0;
			ma = 1;
			tm = 0;
			stop = 0;
			p = 0;
			counter = 0;
			trc = 2;
			nega = 1;
			level = lv;
			act = true;
			if (ptn == 0) {
				res [0].SetActive (true);
				res [0].transform.position = (transform.position + new Vector3 (recx, 0))+new Vector3 (0, stp, 0);
				vec = transform.position + new Vector3 (0, stp, 0);
				rev [0] = res [0].transform.position + new Vector3 (0, stp, 0);
			} else if (ptn == 1) {
				// ptn 1 places (int)((lv + 2) / 2) receivers, so lv 4 gives 3, set at gty, 3·gty
				// and 5·gty above.
				for (int i = 0; i < (int) ((lv +2)/ 2); i++) {
					res [i].SetActive (true);
					res [i].transform.position = (transform.position + new Vector3 (recx, gty * ((i + 0.5f) * 2)))+new Vector3 (0, stp, 0);
					vec = transform.position + new Vector3 (0, stp, 0);
					rev [i] = res [i].transform.position  + new Vector3 (0, stp, 0);
 				}
			}
			// Centres the spark between emitter and first receiver and scales it to their x
			// distance in 0.32-unit lengths.
			spark.transform.position = new Vector3 (-(vec.x - rev [0].x) / 2 + vec.x,spark.transform.position.y,0);
			spark.transform.localScale = new Vector3 (1,(vec.x - rev [0].x) / 0.32f,1);
			spark.SetActive (false);
			StopCoroutine ("ReStart");
			yield return null;
		}
	}

	IEnumerator Stopper(){
		WaitForSeconds wa = new WaitForSeconds (0.06f);
		WaitForSeconds wa_2 = new WaitForSeconds (0.8f);
		WaitForSeconds wa_3 = new WaitForSeconds (0.2f);
		while (true) {
			// While pa is true, Numbering's timers stop: 0.06 s lead-in, then 0.8 s of lit spark
			// and white tama.
			pa = true;
			yield return wa;
			tama [0].color = new Vector4 (1, 1, 1, 1);
			if (ptn == 1) {
				// The cast applies to trc first, so trc 3 lights tama[1].
				tama [(int)trc / 2].color = new Vector4 (1, 1, 1, 1);
			}
			spark.SetActive (true);
			yield return wa_2;
			pa = false;
			tama [0].color = defc;
			if (ptn == 1) {
				tama [(int)trc / 2].color = defc;
			}
			spark.SetActive (false);
			yield return wa_3;
			StopCoroutine ("Stopper");
			yield return null;
		}
	}

	void Update () {
		if (act) {
			Numbering ();
			Move ();
		}
	}

	void Numbering(){
		sty = hy * 2 - ly;
		gty = hy * 2 - ly;
		// When p reaches 1 a step ends: trc and counter move by nega, and an odd trc starts
		// Stopper.
		p = Mathf.SmoothStep (mi, ma, tm + sub);
		if (p == 1) {
			sub = 0;
			mi = 0;
			ma = 1;
			tm = 0;
			p = 0;
			trc += 1 * nega;
			counter += 1 * nega;
			// counter bounces: passing level it becomes level - 1 and reverses, and reaching -2 it
			// resets to 0 and rises again.
			if (counter >= level+1) {
				counter = level-1;
				nega = -1;
			} else if (counter <= -2) {
				nega = 1;
				counter = 0;
			}

			if (trc%2==1) {
				StartCoroutine ("Stopper");
			}
		}
		if (!pa) {
			tm += Time.deltaTime * speed;
			stop += Time.deltaTime;
		}
	}

	void Move(){
		if (ptn == 0) {
			transform.position = new Vector3(0,yp) + vec;
			res [0].transform.position = new Vector3(0,yp) + rev [0];
		} else if (ptn == 1) {
			transform.position = new Vector3(0,yp) + vec;
		}
		if (nega == 1) {
			// Downward bounds are shifted one level, so counter level - 1 moves yp from (level +
			// 1)·gty to level·gty.
			yp = Mathf.Lerp (sty * (counter), gty * (counter + 1), p);
		} else if (nega == -1) {
			yp = Mathf.Lerp (gty * (counter + 2), sty * (counter + 1), p);
		}
	}
		
	void OnTriggerExit2D(Collider2D c){
		if (c.gameObject.tag == "destroyarea") {
			foreach (GameObject g in res) {
				g.SetActive (false);
			}
			foreach (SpriteRenderer sp in tama) {
				sp.color = defc;
			}
			act = false;
			pa = false;
			once = false;
			StopCoroutine ("Stopper");
			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}

}

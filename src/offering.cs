/*
 * Bobbing offering that reacts when a soul enters while it is idle. It tells the shop to break,
 * calls Rester_nande on the first activation only, and plays the open sequence. The sequence
 * shakes the camera, boosts particles, spawns death and opens over four frames. It then calls
 * shp.OnAct, waits three seconds, closes, and restores idle particles so it can trigger again.
 */
using UnityEngine;
using System.Collections;

public class offering : MonoBehaviour {
	public Sprite[] sss;
	private SpriteRenderer spr;
	private bool act;
	private bool once;
	public GameObject death;
	public ParticleSystem prs;
	private camerasys camsys;
	private shop shp;
	private float timerk;
	public float haba;
	public float slow;

	void Awake(){
		shp = GameObject.FindGameObjectWithTag ("shop").GetComponent<shop> ();
		spr = GetComponent<SpriteRenderer> ();
	}
	void OnEnable(){
		timerk = 0;
		once = false;
		act = false;
		prs.maxParticles = 7;
		spr.sprite = sss [0];
		prs.startColor = new Vector4 (1, 1, 1, 0.3f);
	}

	void Update(){
		transform.position = transform.position
			+ new Vector3 (0 , Mathf.Sin (timerk * 1f)*slow*Time.deltaTime*80 , 0);
		timerk += haba * Time.deltaTime;
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.tag == "soul" && !act) {
			act = true;
			shp.Pbrk ();
			if (!once) {
				shp.Rester_nande ();
				once = true;
			}
			StartCoroutine ("OpenAct");
		}
	}

	IEnumerator OpenAct(){
		while (true) {
			als.cs.ShakeStart ();
			prs.maxParticles = 30;
			prs.startColor = new Vector4 (1, 1, 1, 0.7f);
			ObjectPool.instance.GetGameObject (death, transform.position - new Vector3 (0, 0.04f, 0), transform.rotation);
			for (int i = 0; i < 4; i++) {
				spr.sprite = sss [i];
				// Opening frames use real time, so they advance even at a time scale of zero;
				// closing frames use scaled time.
				yield return new WaitForSecondsRealtime (0.05f);
			}
			shp.OnAct ();
			yield return null;
			yield return new WaitForSeconds (3f);
			for (int i = 3; i > -1; i--) {
				spr.sprite = sss [i];
				yield return new WaitForSeconds (0.05f);
			}
			act = false;
			prs.maxParticles = 7;
			prs.startColor = new Vector4 (1, 1, 1, 0.3f);
			StopCoroutine ("OpenAct");
			yield return null;
		}
	}
}

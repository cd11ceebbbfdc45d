/*
 * Sinks the object 2 units per second through its Rigidbody2D while a coroutine cycles the first
 * four sprites of sss, holding each for stop seconds. Enabling restarts the cycle and disabling
 * stops it.
 */
using UnityEngine;
using System.Collections;

public class hil_hollow : MonoBehaviour {

	private SpriteRenderer spr;
	public Sprite[] sss;
	private Rigidbody2D rgd;
	private float tm;
	private float yp;
	public float stop;

	void Awake(){
		spr = GetComponent <SpriteRenderer>();
		rgd = GetComponent<Rigidbody2D> ();
	}

	void OnEnable(){
		yp = 0;
		StartCoroutine ("SprRandom");
	}

	void OnDisable(){
		StopCoroutine ("SprRandom");
	}

	void FixedUpdate(){
		yp = -2 * Time.fixedDeltaTime;
		rgd.position = new Vector2 (transform.position.x,transform.position.y+yp);
	}

	IEnumerator SprRandom(){
		WaitForSeconds wait = new WaitForSeconds (stop);
		while (true) {
			// Only indices 0 to 3 are shown, so sss needs at least four sprites.
			for (int i = 0; i < 4; i++) {
				spr.sprite = sss [i];
				yield return wait;
			}
		}
	}
}

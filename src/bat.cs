/*
 * Flying enemy that idles until the player comes within dist. From then until it is next enabled,
 * it homes in on the player while bobbing on a sine wave, faces the player, and switches its
 * sprite animation to a faster block of frames.
 */
using UnityEngine;
using System.Collections;

public class bat : MonoBehaviour {
	Transform plr;
	public Sprite[] imgs;
	SpriteRenderer spr;
	[SerializeField,Range(1,10)] public int num;
	public float stop;
	public float dist;
	public float speed;
	float timerk;
	public float haba,slow;
	int ofs;
	bool act;
	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
	}
	// Use this for initialization
	void OnEnable () {
		ofs = 0;
		StartCoroutine ("SprRandom");
		act = false;
	}
	void OnDisable () {
		StopCoroutine ("SprRandom");
	}
	/// <summary>
	/// Plays num frames starting at ofs, so imgs needs at least ofs + num entries (14 when ofs is 4
	/// and num is 10). act is read on every frame, so the delay can change in mid-cycle.
	/// </summary>
	IEnumerator SprRandom () {
		WaitForSeconds wait = new WaitForSeconds (0.2f);
		WaitForSeconds wait_2 = new WaitForSeconds (0.06f);
		for (;;) {
			for (int i = 0; i < num; i++) {
				spr.sprite = imgs [i + ofs];
				if (!act){
				yield return wait;
				} else {
					yield return wait_2;
			}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if (dist > Vector2.Distance (transform.position, als.plrt.position)) {
			act = true;
		}
		if (!act) {
			ofs = 0;
			stop = 0.2f;
		} else {
			act = true;
			timerk += haba * Time.deltaTime;
			Vector3 playerPos = als.plrt.position;
			Vector3 direction = playerPos - transform.position;
			direction = direction.normalized;
			transform.position = transform.position + direction * speed * Time.deltaTime + new Vector3 (0, Mathf.Sin (timerk * 1f) * slow* Time.deltaTime * 80, 0);
			transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
			if (transform.position.x >= playerPos.x) {
				transform.localScale = new Vector3 (1, 1, 1); 
			} else {
				transform.localScale = new Vector3 (-1, 1, 1);
			}
			ofs = 4;
			stop = 0.06f;
		}
	}
}

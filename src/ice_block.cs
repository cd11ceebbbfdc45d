/*
 * Plays an intro through sprites 3 to 5, settles on a random sprite 0 to 2, then flickers its
 * alpha between 0.8 and 1 forever while following trs; disabling it stops that loop and pulls an
 * icc object from the pool at its spot.
 */
using UnityEngine;
using System.Collections;

public class ice_block : MonoBehaviour {

	SpriteRenderer spr;
	public Sprite[] sss;
	public Transform trs;
	Vector4 col;

	public GameObject icc;

	WaitForSeconds wa;
	WaitForSeconds wa_2;

	void Awake () {
		wa = new WaitForSeconds (0.03f);
		wa_2 = new WaitForSeconds (0.08f);
		spr = GetComponent<SpriteRenderer>();
		col = spr.color;
	}
	
	void OnEnable () {
		spr.sprite = sss [3];
		StartCoroutine ("Looper");
	}

	void OnDisable () {
		StopCoroutine ("Looper");
		ObjectPool.instance.GetGameObject (icc, transform.position, transform.rotation);
	}

	void LateUpdate () {
		transform.position = trs.position;
	}

	IEnumerator Looper () {
		for (int i = 0; i < 3; i++) {
			spr.sprite = sss [3 + i];
			yield return wa;
		}
		spr.sprite = sss [Random.Range(0,3)];
		while (true) {
			// Odd steps give alpha 1 and even steps 0.8: 26 slow toggles take about 2.1 s, then 20
			// fast ones follow.
			for (int i = 0; i < 26; i++) {
				spr.color = new Vector4 (col.x, col.y, col.z, ((i % 2) * 0.2f) + 0.8f);
				yield return wa_2;
			}
			yield return null;
			for (int i = 0; i < 20; i++) {
				spr.color = new Vector4 (col.x, col.y, col.z, ((i % 2) * 0.2f) + 0.8f);
				yield return wa;
			}
		}
	}
}

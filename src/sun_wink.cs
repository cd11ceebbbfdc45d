/*
 * Flickers the sprite's alpha between 0.6 and 0.8 every 0.03 seconds, starting in Awake and
 * running for the object's lifetime.
 */
using UnityEngine;
using System.Collections;

public class sun_wink : MonoBehaviour {
	SpriteRenderer spr;
	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
		StartCoroutine ("wink");
	}
	IEnumerator wink(){
		while (true) {
			spr.color = new Vector4 (1, 1, 1, Random.Range (0.6f, 0.8f));
			yield return new WaitForSeconds (0.03f);
		}
	}
}

/*
 * Picks a random sprite from sss each time the object is enabled.
 */
using UnityEngine;

public class kusas : MonoBehaviour {
	[SerializeField]
	private Sprite[] sss;
	private SpriteRenderer spr;

	void Awake(){
		spr = GetComponent<SpriteRenderer> ();
	}

	void OnEnable(){
		spr.sprite = sss [Random.Range (0, sss.Length)];
	}
}

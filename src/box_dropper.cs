/*
 * Flickers the lg sprite's alpha between 0.4 and 0.7 every 0.03 seconds while enabled. OnEnable
 * starts Looper and OnDisable stops it.
 */
using UnityEngine;
using System.Collections;

public class box_dropper : MonoBehaviour {

	public float wait;

	public SpriteRenderer lg;

	public GameObject box;

	public GameObject toge;
	// Use this for initialization
	void Awake () {
	
	}
	void OnEnable()
	{
		StartCoroutine ("Looper");
	}
	void OnDisable()
	{
		StopCoroutine ("Looper");
	}
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Looper()
	{
		while (true) {
			for (int i = 0; i < 20; i++) {
				lg.color = new Vector4 (1, 1, 1, Random.Range (0.4f, 0.7f));
				yield return new WaitForSeconds (0.03f);
			}
		}
	}

}

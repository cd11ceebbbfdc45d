/*
 * Handles a pooled breakable box. OnEnable picks a sprite from the current level's group of three.
 * A trigger hit from a soul, atk or sgnatk object spawns the break effect, shakes the camera and
 * may drop stones before the box goes back to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class boxs : MonoBehaviour {

	public Sprite[] sss;

	private SpriteRenderer spr;

	private int dore;

	public GameObject breaker;
	public GameObject icbreer;

	public GameObject krmstn;
	public GameObject bigstn;

	private Vector4 defc;

	private bool icer;

	void Awake()
	{
		spr = GetComponent<SpriteRenderer> ();
		defc = spr.color;
		List<GameObject> pal = ObjectPool.instance.pooledGameObjects ["boxs_0"];
		// In C#, -Count % 7 lies in -6..0, so the sorting order lies in -18..-12. For example, 9
		// pooled boxes give -2 - 12 = -14.
		spr.sortingOrder = -pal.Count % 7 - 12;
	}
	void OnEnable()
	{
		dore = Random.Range (0, 100);
		// dore below 10 (10 in 100) picks the first sprite of the level group, sss[lvl*3]. Only
		// those boxes drop stones.
		if (dore < 10) {
			spr.sprite = sss [0 + als.lvl * 3];
			icer = false;
		} else {
			spr.sprite = sss [Random.Range (1, 3)+als.lvl*3];
			icer = false;
		}
	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if (c.gameObject.tag == "soul"||c.gameObject.tag=="atk" ||c.gameObject.name=="sgnatk") {
			int kks = Random.Range (1, 12);
			if (!icer) {
				ObjectPool.instance.GetGameObject (breaker, transform.position, transform.rotation);
			} else {
				ObjectPool.instance.GetGameObject (icbreer, transform.position, transform.rotation);
			}

			als.cs.ShakeStart ();

			if(dore < 10)
			{
				// kks is 1 to 11, split into kks % 5 small stones and kks / 5 big ones. For
				// example, kks 7 gives 2 small stones and 1 big stone.
				for (int i = 0; i < kks%5; i++) {
					ObjectPool.instance.GetGameObject (krmstn, transform.position, transform.rotation);
				}
				for (int i = 0; i < kks/5; i++) {
					ObjectPool.instance.GetGameObject (bigstn, transform.position, transform.rotation);
				}
			}




			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}

	IEnumerator Looper()
	{
		while (true) {
			for (int i = 0; i <2; i++) {
				float shade = (-1 + 2 * i) * 0.05f;
				spr.color = new Vector4 (shade, shade, shade, 1) + defc;
				yield return new WaitForSeconds (0.1f);
			}
		}
	}
}

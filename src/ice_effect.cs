/*
 * On enable, spawns three to five pooled bxp objects and starts a one-pass animation. The
 * animation plays the bubble particles, turns the object to a random quarter rotation and steps
 * through sss every wait seconds before clearing the sprite. Update returns the object to the pool
 * once the particles have stopped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine.Rendering;

public class ice_effect : MonoBehaviour {
	[SerializeField]
	private Sprite[] sss;
	private SpriteRenderer spr;
	private int rand;
	[SerializeField]
	private GameObject bbl;
	private ParticleSystem prs;
	public float wait;
	public GameObject bxp;

	void Awake(){
		spr = GetComponent<SpriteRenderer> ();
		prs = bbl.GetComponent<ParticleSystem>();
	}
	void OnEnable(){
		StartCoroutine ("Looper");
		for (int i = 0; i < Random.Range (3, 6); i++) {
			ObjectPool.instance.GetGameObject (bxp, transform.position, transform.rotation);
		}
	}

	void Update(){
		if (prs.isStopped) {
			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}
		

	IEnumerator Looper(){
		while (true) {
			prs.Play ();
			// Random.Range(0, 4) gives 0 to 3, so the angle is 0, 90, 180 or 270 degrees, while
			// bbl is kept unrotated.
			transform.rotation = Quaternion.Euler (0, 0, Random.Range (0, 4) * 90);
			bbl.transform.rotation = Quaternion.Euler (0, 0, 0);
			for (int i = 0; i < sss.Length; i++) {
				spr.sprite = sss [i];
				yield return new WaitForSeconds (wait);
			}
			spr.sprite = null;
			yield return null;
			// Stopping itself here makes the loop run once per enable.
			StopCoroutine ("Looper");
			yield return null;
		}
	}
}

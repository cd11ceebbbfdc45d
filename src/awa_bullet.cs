/*
 * Pooled projectile. Five seconds after being enabled, or when it touches an object tagged player,
 * wall, atk or soul, it takes a brbbl object from the shared ObjectPool at its own position and
 * returns itself to the pool.
 */
using UnityEngine;
using System.Collections;

public class awa_bullet : MonoBehaviour {
	CircleCollider2D cir;
	Rigidbody2D rgd;
	GameObject ga;
	public GameObject brbbl;
	

	float tm;
	void Awake () {
		cir = GetComponent<CircleCollider2D> ();
	}
	// Use this for initialization
	void OnEnable () {

		// Pooled objects are reused, so the lifetime timer must restart on every enable.
		tm = 0;
		cir.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (tm >= 5) {
			
			del ();
		}
		tm += 1f * Time.deltaTime;
	}

	void del () {
		ObjectPool.instance.GetGameObject (brbbl, transform.position, transform.rotation);
		ObjectPool.instance.ReleaseGameObject (gameObject);
	}

	void OnTriggerEnter2D (Collider2D c) {
		if (c.gameObject.tag == "player") {
			ga = c.gameObject;
			del ();
		}
		if (c.gameObject.tag == "wall" || c.gameObject.tag == "atk" || c.gameObject.tag == "soul") {
			del ();
		}
	}
	IEnumerator Acter () {
		for (;;) {
			
				rgd.velocity = Vector3.ClampMagnitude ((ga.transform.position - transform.position) * 100, 10).normalized * 3;
				del ();
		}
	}
}

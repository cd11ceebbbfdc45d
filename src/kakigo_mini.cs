/*
 * Projectile that moves along its negative up direction at one unit per second. After three
 * seconds or on a qualifying hit, it spawns bxb in its place and returns to the pool.
 */
using UnityEngine;
using System.Collections;

public class kakigo_mini : MonoBehaviour {

	public GameObject bxb;
	private float pow;

	void OnEnable(){
		StartCoroutine ("timer");
	}
	void OnDisable(){
		StopCoroutine ("timer");
	}

	IEnumerator timer(){
		yield return new WaitForSeconds (3);
		ObjectPool.instance.GetGameObject (bxb, transform.position, transform.rotation);
		ObjectPool.instance.ReleaseGameObject (gameObject);
	}

	void Update(){
		transform.position += -transform.up * Time.deltaTime;
	}

	void OnTriggerEnter2D(Collider2D c){
		// && binds tighter than ||, so any player contact triggers, while a wall counts only if
		// its object is not named kakigo_ana.
		if (c.gameObject.tag == "player" || c.gameObject.tag == "wall"&&c.gameObject.name!= "kakigo_ana") {
			ObjectPool.instance.GetGameObject (bxb, transform.position, transform.rotation);
			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}
}

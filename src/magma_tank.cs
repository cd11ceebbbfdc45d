/*
 * Faces the centre on enable, rightward when x is negative. It then repeatedly spawns one pooled
 * mgm[0] just in front of itself, waiting 0.16 s and then wt seconds between shots.
 */
using UnityEngine;
using System.Collections;

public class magma_tank : MonoBehaviour {

	public GameObject[] mgm;
	public int wt;
	private int rand;
	private int dir;

	void OnEnable(){
		if (transform.position.x < 0) {
			dir = 1;
		} else {
			dir = -1;
		}
		transform.localScale = new Vector3 (dir, 1, 1);
		StartCoroutine ("fire");
	}
	void Update(){
	}

	IEnumerator fire(){
		while (true) {
			rand = Random.Range (3, 6);
			for (int i = 0; i < 1; i++) {
				ObjectPool.instance.GetGameObject (mgm [0], transform.position + new Vector3 (0.24f * dir, -0.14f), transform.rotation);
				yield return new WaitForSeconds (0.16f);
			}
			yield return new WaitForSeconds (wt);
		}
	}
}

/*
 * After one frame plus lag seconds, keeps spawning pooled kakig objects at its position. Pattern 0
 * spawns one every wait seconds; pattern 1 spawns a burst of three, 0.3 s apart, then waits wait
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class kakigo_ana : MonoBehaviour {

	public GameObject kakig;
	public float wait;
	public int ptn;
	public float lag;

	void OnEnable(){
		StartCoroutine ("Looper");
	}
	void OnDisable(){
		StopCoroutine ("Looper");
	}
	IEnumerator Looper(){
		yield return null;
		yield return new WaitForSeconds (lag);
		WaitForSeconds wa = new WaitForSeconds (wait);
		WaitForSeconds wa_2 = new WaitForSeconds (0.3f);
		// Clearing lag lets a later re-enable start without the delay.
		lag = 0f;
		while (true) {
			switch (ptn) {
			case 0:
				ObjectPool.instance.GetGameObject (kakig, transform.position, transform.rotation);
				yield return wa;
				break;
			case 1:
				for (int i = 0; i < 3; i++) {
					ObjectPool.instance.GetGameObject (kakig, transform.position, transform.rotation);
					yield return wa_2;
				}
				yield return wa;
				break;
			}
		}
	}
}

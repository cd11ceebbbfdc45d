/*
 * On enable, spawns one parts object from the pool at this position with zero rotation, then waits
 * 0.03 to 0.05 real-time seconds.
 */
using UnityEngine;
using System.Collections;

public class eat_parts_release : MonoBehaviour {

	[SerializeField]
	private GameObject parts;

	void OnEnable()
	{
		StartCoroutine ("Act");
	}

	IEnumerator Act()
	{
		for (int i = 0; i < 1; i++) {
			ObjectPool.instance.GetGameObject (parts, transform.position, Quaternion.Euler (0, 0, Random.Range (0, 0)));
			yield return new WaitForSecondsRealtime (Random.Range (0.03f, 0.05f));
		}
		yield break;
	}
}

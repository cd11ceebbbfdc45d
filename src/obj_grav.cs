/*
 * Drops the object with speed g, which grows by gpow per second up to maxg and resets to zero on
 * each enable.
 */
using UnityEngine;

public class obj_grav : MonoBehaviour {

	public float g;
	public float maxg;
	public float gpow;

	void OnEnable(){
		g = 0;
	}
	void Update(){
		g += gpow * Time.deltaTime;
		if (g > maxg) {
			g = maxg;
		}
		transform.position += new Vector3 (0, -g * Time.deltaTime, 0);
	}
}

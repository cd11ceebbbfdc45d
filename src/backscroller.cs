/*
 * Each frame, places the object from the main camera's position scaled by xspped and yspped; ylock
 * zeroes the vertical factor at start.
 */
using UnityEngine;

public class backscroller : MonoBehaviour {

	public GameObject tage;
	[SerializeField]
	[Range(0f,1f)]
	private float xspped;
	[Range(0f,1f)]
	[SerializeField]
	private float yspped;

	public bool ylock;

	// Use this for initialization
	void Start () {
		tage = GameObject.FindGameObjectWithTag("MainCamera");
		if(ylock){
			yspped = 0f;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Lerp with t 1 returns the camera x, so x is camera x times xspped; for y, own 2 and
		// camera 4 with yspped 0.5 gives (2.1 + 4) / 2 × 0.5 = 1.525.
		transform.position = new Vector3(Mathf.Lerp(transform.position.x + 0.32f,tage.transform.position.x,1f) * xspped,Mathf.Lerp(transform.position.y + 0.1f,tage.transform.position.y,0.5f) * yspped,0f);
	}
}

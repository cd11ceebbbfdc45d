/*
 * Moves back and forth with eased motion between offsets (lx, ly) and (hx, hy) from its start,
 * scaling the x offset by min. A line particle system is centred between the endpoints with a
 * radius of half their distance. ReStart captures the start position at the end of the first frame
 * after enable, then turns Move on.
 */
using UnityEngine;
using System.Collections;

public class noko : MonoBehaviour {

	private float xposi;
	private float yposi;
	public float hx;
	public float lx;
	public float hy;
	public float ly;
	private bool act;
	[Range(0,1)]
	[SerializeField]
	public float p;
	private float ma;
	private float mi;
	private float tm;
	public float speed;
	public float sub;
	public ParticleSystem slpl;
	public GameObject line;
	private Vector3 vec;
	private Vector3 p0;
	private Vector3 p1;
	private Vector2 rep;
	public float min;
	private Vector3 velocity = Vector3.zero;



	void OnEnable () {
		act = false;
		StartCoroutine ("ReStart");
	}

	IEnumerator ReStart(){
		while (true) {
			yield return new WaitForEndOfFrame ();
			vec = transform.position;
			mi = 1;
			ma = 0;
			tm = 0;
			rep = new Vector2 (transform.position.x, transform.position.y);
			p0 = new Vector2 (lx, ly) + rep;
			p1 = new Vector2 (hx, hy) + rep;
			slpl = line.GetComponent<ParticleSystem> ();
			var shape = slpl.shape;
			shape.radius = Vector2.Distance (p0, p1)/2;
			act = true;
			StopCoroutine ("ReStart");
		}
	}

	void Update () {
		if (act) {
			Move ();
		}
	}

	void Move(){
		line.transform.LookAt2D (p1, Vector2.left);
		// Reaching 0 or 1 swaps mi and ma and restarts tm, so starting at mi 1 and ma 0 the object
		// first travels from the h end to the l end.
		p = Mathf.SmoothStep (mi , ma, tm+sub);
		if (p == 0) {
			sub = 0;
			mi = 0;
			ma = 1;
			tm = 0;
		}
		else if (p == 1) {
			sub = 0;
			mi = 1;
			ma = 0;
			tm = 0;
		}
		tm += Time.deltaTime*speed;
		xposi = Mathf.Lerp (lx, hx, p);
		yposi = Mathf.Lerp (ly, hy, p);
		transform.position = new Vector3 (xposi*min,yposi,5f) + vec;
		line.transform.position = vec + new Vector3 ((lx + hx) / 2, (ly + hy) / 2);
	}
}

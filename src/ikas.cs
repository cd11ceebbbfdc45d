using UnityEngine;
using System.Collections;

/// <summary>
/// Squid enemy: drifts horizontally in eased steps, moving toward x 0 from the side it starts on.
/// </summary>
public class ikas : MonoBehaviour {
	public int num;

	public float min;
	public float max;
	public float stop;
	private float yp;
	private float posi;
	private float muki;
	private float yg;
	private float ununl;

	private float tm;

	private void OnEnable()
	{
		yg = transform.position.x;
		yp = 0;
		posi = 0;
		tm = 0;
		ununl = 0;

		StartCoroutine ("SprRandom");

		// Facing is fixed at enable: muki 1 at x >= 0, -1 left of it.
		if (0f <= transform.position.x) muki = 1;
		else muki = -1;

		transform.localScale = new Vector3 (muki, 1, 1);
	}

	private void OnDisable()
	{
		StopCoroutine ("SprRandom");

		yg = 0;
		yp = 0;
		posi = 0;
		ununl = 0;
	}

	private void Update()
	{
		tm+=Time.deltaTime;

		// tm restarts at 0 each step, so SmoothStep covers the move in about one second.
		ununl = Mathf.SmoothStep (yg, yg + yp, tm);

		transform.position=new Vector2(ununl , transform.position.y);
	}
	IEnumerator SprRandom()
	{
		while (true) {

			tm=0;

			posi=Random.Range(min,max);

			yg=transform.position.x;
			// Each step moves min to max units against muki.
			yp=-posi*muki;

			for(int i=0;i<num;i++){
				yield return new WaitForSeconds(stop);
			}

			yield return null;

		}
	}
}

/*
 * Glides a pooled object in random steps that all head in the direction of x 0. OnEnable sets its
 * facing from the side of x 0 it starts on. Each SprRandom cycle sets a new distance, which Update
 * eases over one second.
 */
using UnityEngine;
using System.Collections;

public class ikas : MonoBehaviour {
	public int num;

	public float min;
	public float max;
	public float stop;
	private float xp;
	private float posi;
	private float muki;
	private float xg;
	private float px;

	private float tm;

	private void OnEnable()
	{
		xg = transform.position.x;
		xp = 0;
		posi = 0;
		tm = 0;
		px = 0;

		StartCoroutine ("SprRandom");

		if (0f <= transform.position.x) muki = 1;
		else muki = -1;

		transform.localScale = new Vector3 (muki, 1, 1);
	}

	private void OnDisable()
	{
		StopCoroutine ("SprRandom");

		xg = 0;
		xp = 0;
		posi = 0;
		px = 0;
	}

	private void Update()
	{
		tm+=Time.deltaTime;

		px = Mathf.SmoothStep (xg, xg + xp, tm);

		transform.position=new Vector2(px , transform.position.y);
	}
	IEnumerator SprRandom()
	{
		while (true) {

			tm=0;

			posi=Random.Range(min,max);

			xg=transform.position.x;
			// muki 1 on the right gives a leftward step, so from x 4 with posi 2 the object glides
			// to 2. Each cycle lasts num × stop seconds.
			xp=-posi*muki;

			for(int i=0;i<num;i++){
				yield return new WaitForSeconds(stop);
			}

			yield return null;

		}
	}
}

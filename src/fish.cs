/*
 * Swims a pooled fish in random left or right darts while cycling the sprite set chosen at enable.
 * SprRandom picks each dart's target, and Update eases the x position toward it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fish : MonoBehaviour {

	private int size;

	private SpriteRenderer spr;
	public int num;
	public float stop;
	private float xp;
	private float xg;
	private float posi;
	private int rand;

	public List<fishAnim> dfi=new List<fishAnim>();

	private void OnEnable()
	{
		spr = GetComponent<SpriteRenderer> ();
	
		// Random.Range with ints excludes its upper bound, so below level 3 the last set is never
		// picked: with three sets the result is 0 or 1, otherwise 0 to 2.
		if(als.lvl<3)	size = Random.Range (0, dfi.Count-1);
		else size=Random.Range(0,dfi.Count);
		StartCoroutine ("SprRandom");
	}

	private void OnDisable()
	{
		StopCoroutine ("SprRandom");
	}

	private void Update()
	{
		// SmoothStep with t equal to one frame's time covers only a small part of the gap each
		// frame.
		transform.position=new Vector2 (Mathf.SmoothStep (transform.position.x, xp+xg, Time.deltaTime), transform.position.y);
	}




	IEnumerator SprRandom()
	{
		// The wait is built again from each randomised stop, so every swim cycle keeps its own
		// pause.
		WaitForSeconds wait = new WaitForSeconds (stop);
		while (true) {

			rand=Random.Range(0,2);
			posi=Random.Range(3f,10f);
			stop=Random.Range(0.05f,0.12f);
			wait = new WaitForSeconds (stop);

			xg=transform.position.x;

			// When rand is 1 the fish aims left by posi with scale x 1, and when rand is 0 it aims
			// right with scale x -1. The offset shrinks by 0.8 per frame, so the dart eases off.
			xp=-posi*(-1+2*rand);

			for(int i=0;i<num;i++){
				spr.sprite=dfi[size].sss[i];
				xp*=0.8f;

				transform.localScale=new Vector3((-1+2*rand),1,1);
				yield return wait;
			}

			for(int i=0;i<num;i++){
				spr.sprite=dfi[size].sss[i];
				yield return wait;
			}

		}
	}
}

[System.Serializable]
public class fishAnim {
	public Sprite[] sss;

}

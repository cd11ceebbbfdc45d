/*
 * While time is running, FixedUpdate eases the camera toward the player's height minus 0.48. It
 * only ever moves the camera downward, and the ease is tighter when als.grav is stronger. During
 * the ending, the camera is held no lower than als.endposi. The shake coroutines write random
 * ±0.03 offsets into xpow and ypow: Shaker stops itself after six frames, while ShakeAnoth runs
 * until ShakeAnothStop is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camerasys : MonoBehaviour {

	public GameObject plr;
	[SerializeField][Range(0f,2f)]
	private float don;
	private float xpow;
	private float ypow;
	private float cp;
	private float ppy;
	private float dampvel;
	[SerializeField]
	private float nameraka;
	[SerializeField]
	private float syoso;
	private float mx;
	private float my;
	
	// Update is called once per frame
	void FixedUpdate () {

		if(Time.timeScale > 0){

			ppy =  plr.transform.position.y - 0.48f;

			// SmoothStep runs from syoso down to 0 and is clamped, so once als.grav × don reaches
			// 1 the smoothing time is zero and the camera snaps to the target.
			nameraka = Mathf.SmoothStep(syoso,0f,als.grav * don); //ここの倍数を変えると滑らかさがかわるー

			cp = Mathf.SmoothDamp(transform.position.y,ppy,ref dampvel,Time.fixedDeltaTime * nameraka);

			// The camera moves only when the target is below it, and the shake offsets only show
			// when this branch runs.
			if(ppy < transform.position.y){
				transform.position = new Vector3(0f + xpow, cp + ypow,-10f);
			}

			if(als.ending == true){

				if(als.endposi > transform.position.y){
					transform.position = new Vector3(0f + xpow,als.endposi,-10f);
				}
					
			}
			
		}

	}

	private IEnumerator Shaker(){
		while(true){
			// i runs 0 through 5, so the shake lasts six frames before ShakeStop.
			for(int i=0; i<=5;i++){
				// Random.Range(mx, mx) always returns mx, so each offset is ±0.03 with a random
				// sign.
				xpow = Random.Range(mx,mx) * (-1 + 2 * Random.Range(0,2));
				ypow = Random.Range(my,my) * (-1 + 2 * Random.Range(0,2));
				yield return null;
			}
			ShakeStop();
			yield return null;
		}
	}

	private IEnumerator ShakeAnoth(){
		while(true){
			for(int i=0; i<=5;i++){
				xpow = Random.Range(mx,mx) * (-1 + 2 * Random.Range(0,2));
				ypow = Random.Range(my,my) * (-1 + 2 * Random.Range(0,2));
				yield return null;
			}
			
			yield return null;
		}
	}

	public void ShakeAnothStart(){
		mx = 0.03f;
		my = 0.03f;
		StartCoroutine("ShakeAnoth");
	}

	public void ShakeAnothStop(){
		xpow = 0;
		ypow = 0;
		StopCoroutine("ShakeAnoth");
	}

	public void ShakeStart(){
		mx = 0.03f;
		my = 0.03f;
		StartCoroutine("Shaker");
	}

	public void ShakeStop(){
		xpow = 0;
		ypow = 0;
		StopCoroutine("Shaker");
	}
}

/*
 * Drives a punching arm: the child pch pulls back, shakes, shoots forward and settles, with its
 * collider on around the strike. Update turns the phase code act and the eased timer tm into a
 * local position. The action coroutine (a fixed timed loop) or autoact (started once the player
 * comes in range) sets act, the speed factor pn and the collider. Resterter runs a frame after
 * enabling and picks which of the two applies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
 
public class pancher : MonoBehaviour
{
 	float tm;
	float pow;
	public GameObject pch;
	Transform pct;
	BoxCollider2D bxd;
	int act;
	float xp;
	float yp;
	public float adx;
	public float sped;
	float pn;
	public bool auto;
	AudioSource adsc;

 	void Awake ()
	{
	 adsc = GetComponent<AudioSource> ();
	 bxd = pch.GetComponent<BoxCollider2D> ();
	 pct = pch.transform;
	}


	void OnEnable ()
	{
	 StartCoroutine ("Resterter");
	}


	void Update ()
	{
  	 if (Time.timeScale > 0) {
   		// Phase 0 settles from 0.04 past adx back to adx. Phase 1 pulls back to -1. Phase 2
   		// jitters each frame up to 0.02 around -1. Phase 3 strikes from -1 to 0.04 past adx.
   		if (act == 0) {
    		 xp = Mathf.SmoothStep (0.04f + adx, 0 + adx, tm);
     		 yp = 0;
   		} else if (act == 1) {
    		 xp = Mathf.SmoothStep (0 + adx, -1, tm);
   		} else if (act == 2) {
         	             xp = Mathf.SmoothStep (-1.02f, -0.98f, Random.Range (0f, 1f));
         	             yp = Mathf.SmoothStep (-0.02f, 0.02f, Random.Range (0f, 1f));
   		} else if (act == 3) {
    		 xp = Mathf.SmoothStep (-1, 0.04f + adx, tm);
     		 yp = 0;
   		}
		if (auto) {
		 	// This fires once: auto is cleared when the player's y is no more than 0.64 above this
		 	// object, and autoact then loops by itself.
		 	if (als.plrt.position.y - transform.position.y - 0.64f <= 0) {
		  		auto = false;
		  		StartCoroutine ("autoact");
	   		}
		}
   		// pn sets how fast a phase runs. With sped 0, pn 0.5 gives a 2 second pull-back and pn 7 a
   		// 1/7 second strike, which matches the 7/49 second trigger window.
   		tm += Time.deltaTime * pn * (1 + sped);
   		pct.localPosition = new Vector3 (xp + 0.32f, yp, 0);
  	 }
	}

IEnumerator Resterter ()
	{
 	while (true)
 	{
  	yield return null;
  	act = 1; tm = 0; pn = 0.5f;
  	yp = 0f;
  	pct = pch.transform;
  	if (auto) {
   		act = 2;
  	} else {
   		StartCoroutine ("action");
  	}
  	// Stopping here ends this coroutine after one pass, so the setup runs once per enable.
  	StopCoroutine ("Resterter");
  	yield return null;
 	}
	}

IEnumerator autoact ()
	{
 	WaitForSeconds wait = new WaitForSeconds (1);
 	while (true) {
  		      act = 3; pn = 7; tm = 0;
  		      adsc.PlayOneShot (adsc.clip);
  		      bxd.enabled = true;
  		      bxd.isTrigger = true;
  		      yield return new WaitForSeconds (7f / 49f); act = 0; 
		      pn = 7; tm = 0;
  		      // After the strike the collider stays enabled but solid for two more seconds before
  		      // it is switched off.
  		      bxd.isTrigger = false;
  		      yield return wait; act = 1; pn = 0.5f; tm = 0; yield return wait;
  		      bxd.enabled = false; yield return wait; act = 2; pn = 2; tm = 0; yield return wait;
  		      yield return null;
 	    }
	}

IEnumerator action ()
	{
        	WaitForSeconds wait = new WaitForSeconds (1);
        	while (true) {
             	 act = 1; pn = 0.5f; tm = 0;
             	 yield return new WaitForSeconds (0.5f);
             	 bxd.enabled = false;
             	 yield return new WaitForSeconds (2f);
             	 act = 2; pn = 2; tm = 0;
             	 yield return wait;
             	 act = 3; pn = 7; tm = 0;
             	 bxd.enabled = true;
             	 adsc.PlayOneShot (adsc.clip);
            	 bxd.isTrigger = true;
             	 yield return new WaitForSeconds (7f / 49f);
             	 act = 0; pn = 7; tm = 0;
             	 bxd.isTrigger = false;
             	 yield return new WaitForSeconds (0.5f);
        	}
	}
}

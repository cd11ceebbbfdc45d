/*
 * Animates a praying figure with three bobbing children. A soul hit plays a faster frame sequence
 * and notifies the pray_sys found by the shop tag. PlayAnim loops the idle or hit frames depending
 * on act, OnTriggerEnter2D switches act on, and mrrBreaker swaps the loop for Finisher's last two
 * frames.
 */
using UnityEngine;
using System.Collections;

public class prayer : MonoBehaviour
{
    public GameObject[] minm;
    float tm;
    public Sprite[] sss;
    SpriteRenderer spr;
    float wait;
    bool act;
    float timerk;
    public float haba;
    public float slow;
    public float[] ppp;
    public GameObject death;
    pray_sys pry;

	void Awake ()
	{
 		ppp = new float[3];
 		spr = GetComponent<SpriteRenderer> ();
 		pry = GameObject.FindGameObjectWithTag ("shop").GetComponent<pray_sys> ();
	}

	void OnEnable ()
	{
    		for (int a = 0; a < 3; a++) {
     			ppp [a] = Random.Range (0.5f, 3);
    		}
    		tm = 0;
    		wait = 0.07f;
    		act = false;
    		StartCoroutine ("PlayAnim");
    	}

	void Update ()
	{
    		// Adding a sine each frame makes each child follow roughly a cosine of amplitude
    		// 20·slow/(haba·ppp). With slow 0.01, haba 1 and ppp 2, it moves about 0.1 units
    		// either way.
    		minm [0].transform.localPosition = minm [0].transform.localPosition + new Vector3 (0, Mathf.Sin (timerk * ppp [0]) * slow * Time.deltaTime * 20f, 0);
    		minm [1].transform.localPosition = minm [1].transform.localPosition + new Vector3 (0, Mathf.Sin (timerk * ppp [1]) * slow * Time.deltaTime * 20f, 0);
    		minm [2].transform.localPosition = minm [2].transform.localPosition + new Vector3 (0, Mathf.Sin (timerk * ppp [2]) * slow * Time.deltaTime * 20f, 0);
    		timerk += haba * Time.deltaTime;
	}

	IEnumerator PlayAnim ()
	{
		// wa is built once with the 0.07 second delay, so the idle frame rate is fixed for the
		// whole loop.
		WaitForSeconds wa = new WaitForSeconds (wait);
 		int numb = 0;
 		int cnt = 0;
 		while (true) {
  			if (!act) {
    				spr.sprite = sss [numb];
    				numb++;
    				if (numb > 5) {
     					numb = 0;
    				}
    				yield return wa;
  			} else {
    				spr.sprite = sss [numb];
    				numb++;
    				// Each full pass over frames 0 to 8 counts once: the second pass calls
    				// pry.Rester and the fifth returns to idle. numb carries over from idle, so
    				// the first pass can start midway, for example at frame 3.
    				if (numb > 8) {
    					numb = 0;
     					cnt++;
    	 				if (cnt > 4) {
        					cnt = 0;
        					wait = 0.07f;
        					act = false;
     					} else if (cnt == 2) {
						pry.Rester (gameObject);
	   				}
    				}
    				yield return new WaitForSeconds (0.04f);
  			}
 		}
	}

	public void mrrBreaker ()
	{
 		StopCoroutine ("PlayAnim");
 		StartCoroutine ("Finisher");
	}

	IEnumerator Finisher ()
	{
 		WaitForSeconds wa = new WaitForSeconds (0.04f);
 		while (true) {
  			for (int i = 9; i < 11; i++) {
   				spr.sprite = sss [i];
   				if (i == 10) {
    					// The stop takes effect at the yield, so frame 10 stays shown.
    					StopCoroutine ("Finisher");
    				}
   				yield return wa;
  			}
 		}
	}

	void OnTriggerEnter2D (Collider2D c)
	{
 		if (c.gameObject.tag == "soul" && !act) {
  			wait = 0.03f;
			pry.Pbrk();
			ObjectPool.instance.GetGameObject (death,transform.position,transform.rotation);
			als.cs.ShakeStart ();
  			// act blocks further hits until the hit sequence ends.
  			act = true;
 		}
	}
}

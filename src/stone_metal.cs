/*
 * A pooled pickup stone: on enable it gets a random launch push, a random 90-degree rotation and a
 * three-frame sprite loop from a random ms entry. After cooltime its collider and itemin turn on,
 * and Deleter blinks it and returns it to the pool. Each Update the push eases toward zero while g
 * pulls it down; after an "itmcrl" contact it moves by itemin.Move instead. Both contacts act only
 * when als.sk_act[21] is set; the player contact adds getp to als.krmnum, lowers als.sp, spawns
 * stnget and releases the stone.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

[System.Serializable]
public class metal_spr
{
    /// <summary>
    /// Looper reads indices 0 to 2, so each entry needs at least three sprites.
    /// </summary>
    public Sprite[] sss;

}

public class stone_metal : MonoBehaviour {

	CircleCollider2D col;

	ParticleSystem prt;

	bool act;
    bool init;

	SpriteRenderer spr;

	Vector3 pow;

	float xp;
	float yp;

	int minu;

    itemin itm;

	[Range(0,0.5f)]
	[SerializeField]

	public float cooltime;

	[SerializeField]
	[Range(0,1)]
	public float g;

    public int thistrb;

    public GameObject stnget;

    public int getp;

    public float dec;
    float tm;

    /// <summary>
    /// Cached waits for Deleter: wa between blink steps, wa_2 before blinking starts.
    /// </summary>
    WaitForSeconds wa;
    WaitForSeconds wa_2;



    public List<metal_spr> ms = new List<metal_spr>();

    [SerializeField]
    Sprite[] mets;

	void Awake()
	{
		wa = new WaitForSeconds (0.03f);
		wa_2 = new WaitForSeconds (1f);

		col = GetComponent<CircleCollider2D>();
		spr = GetComponent<SpriteRenderer> ();
		prt = GetComponent<ParticleSystem> ();
        itm = GetComponent<itemin>();
    }

    // Use this for initialization
    void OnEnable ()
    {
        tm = 0;
        itm.enabled = false;
        act = false;
        init = false;
        col.enabled = false;
		spr.enabled = true;
		StartCoroutine ("StoneActive");
		// Deleter's last blink step (it = 12) leaves alpha 0, so a reused pooled stone would
		// otherwise stay invisible.
		spr.color = new Vector4 (spr.color.r, spr.color.g, spr.color.b, 1);
        StartCoroutine(Looper(Random.Range(0,ms.Count)));


       this.transform.rotation= Quaternion.Euler(0,0, Random.Range(0, 4)*90);


    }

	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale > 0) {
            tm += Time.deltaTime * dec;
            // tm grows by dec per second and SmoothStep returns its target once tm reaches 1; with
            // dec 2 the push is gone after half a second.
            xp = Mathf.SmoothStep(xp, 0, tm);
            yp = Mathf.SmoothStep(yp, 0, tm);
            pow = new Vector2 (xp,yp);

			if (act) {
				// Particles shrink by 0.1 per second, and the object is released once start size
				// reaches -2.
				prt.startSize -= 0.1f * Time.deltaTime;
				if (prt.startSize <= -2f) {
					ObjectPool.instance.ReleaseGameObject (gameObject);
				}

			}
            else if(init)
            {
                itm.Move();
            }
            else
            {
				// Free flight: the easing push plus a constant downward speed g, both scaled by
				// frame time.
				transform.position += pow * Time.deltaTime + new Vector3 (0,-g) * Time.deltaTime;
			}
		}
	}

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "itmcrl" && als.sk_act[21])
        {
            init = true;
            // Cancels the blink-and-release so an attracted stone stays while itemin moves it, and
            // restores full alpha in case it was mid-blink.
            StopCoroutine("Deleter");
            spr.color = new Vector4(spr.color.r, spr.color.g, spr.color.b, 1);
        }
        if (c.gameObject.tag == "player" && als.sk_act[21])
        {
            StopCoroutine("Deleter");
            spr.color = new Vector4(spr.color.r, spr.color.g, spr.color.b, 1);

            act = true;

            als.sp -= 0.01f;
            als.krmnum += getp;

            spr.enabled = false;
			ObjectPool.instance.GetGameObject (stnget, transform.position, transform.rotation);
			ObjectPool.instance.ReleaseGameObject (gameObject);
        }
    }

	IEnumerator Deleter()
	{
		while (true) {
            yield return wa_2;
			// 13 steps 0.03 s apart give alpha 0, 1, 0 … 0, about 0.39 s of blinking after the 1 s
			// wait, then release.
			for (int it = 0; it < 13; it++) {
				spr.color = new Vector4 (spr.color.r, spr.color.g, spr.color.b, it%2);
				yield return wa;

			}
			ObjectPool.instance.ReleaseGameObject (gameObject);
			yield return null;
		}
	}

    IEnumerator Looper(int ra)
    {
        WaitForSeconds wait = new WaitForSeconds(0.06f);

        while (true)
        {

            for (int i = 0; i < 3; i++)
            {
                // ra stays fixed while the coroutine runs; frames change every 0.06 s, one full
                // cycle per 0.18 s.
                spr.sprite = ms[ra].sss[i];
                yield return wait;
            }
        }

    }


    IEnumerator StoneActive()
	{
		while (true) {
			minu = Random.Range (0,2);

			// minu 1 gives xp in [0, 1] and yp 0; minu 0 gives xp in [-1, 0] and yp in [-2, 0].
			xp = Random.Range(0f,1f)*(-1+2*minu);
			yp = Random.Range (0f, 2f)*(-1+1*minu);

			yield return new WaitForSeconds (cooltime);

			col.enabled = true;
            itm.enabled = true;

            // Stopping by name ends this coroutine after one pass, so the while body runs once
            // before Deleter takes over.
            StopCoroutine ("StoneActive");
			StartCoroutine ("Deleter");
			yield return null;
		}
	}
}

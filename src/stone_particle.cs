/*
 * A pickup like stone_metal but with no sprite loop, no rotation, no blink timeout and no
 * als.sk_act[21] check. It starts with a stronger random push and falls until cooltime turns on
 * its collider and itemin. After an "itmcrl" contact it follows itemin.Move; on player contact it
 * adds getp to als.krmnum, lowers als.sp by 0.01, spawns stnget and returns to the pool.
 */
using UnityEngine;
using System.Collections;

public class stone_particle : MonoBehaviour {

	CircleCollider2D col;

	ParticleSystem prt;

	bool act;
	bool init;

	SpriteRenderer spr;

	/// <summary>
	/// The current launch push, rebuilt each frame from the easing xp and yp.
	/// </summary>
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

    void Awake()
	{

		col = GetComponent<CircleCollider2D>();
		spr = GetComponent<SpriteRenderer> ();
		prt = GetComponent<ParticleSystem> ();
        itm = GetComponent<itemin>();
    }

	void OnEnable ()
	{
        tm = 0;
        itm.enabled = false;
        act = false;
		init = false;
		// The collider stays off until StoneActive's cooltime passes, so a new stone cannot be
		// collected or attracted at once.
		col.enabled = false;
		spr.enabled = true;
		StartCoroutine ("StoneActive");

    }

	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale > 0) {
            tm += Time.deltaTime * dec;
            // Once tm reaches 1 the push is exactly zero and only g moves the stone.
            xp = Mathf.SmoothStep(xp, 0, tm);
            yp = Mathf.SmoothStep(yp, 0, tm);
            pow = new Vector2 (xp,yp);

			if (act) {
				prt.startSize -= 0.1f * Time.deltaTime;
				if (prt.startSize <= -2f) {
					ObjectPool.instance.ReleaseGameObject (gameObject);
				}

			}
            else if (init)
            {
                itm.Move();
            }
            else
            {

				// Falls at constant speed g plus the fading push, both scaled by frame time.
				transform.position += pow * Time.deltaTime + new Vector3 (0,-g) * Time.deltaTime;
			}
		}
	}



	void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "itmcrl")
        {
            init = true;
        }
         // Separate if, so one trigger tagged both ways is impossible, but both checks run for
         // every contact.
         if (c.gameObject.tag == "player")
        {
            act = true;

			als.sp -= 0.01f;
			als.krmnum += getp;

            spr.enabled = false;
			ObjectPool.instance.GetGameObject (stnget, transform.position, transform.rotation);
			ObjectPool.instance.ReleaseGameObject (gameObject);
        }
    }

    IEnumerator StoneActive()
	{
		while (true) {
			minu = Random.Range (0,2);

			// minu 1 gives xp in [2, 4] and yp 0; minu 0 gives xp in [-4, -2] and yp in [-4, 0],
			// so the horizontal push is at least 2.
			xp = Random.Range(2f,4f)*(-1+2*minu);
			yp = Random.Range (0f, 4f)*(-1+1*minu);

			yield return new WaitForSeconds (cooltime);

			col.enabled = true;
            itm.enabled = true;
            // Stopping by name ends this coroutine after its single pass.
            StopCoroutine ("StoneActive");
			yield return null;
		}
	}
}

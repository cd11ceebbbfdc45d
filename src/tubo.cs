/*
 * A pot that, once an eneactiver trigger overlaps it, repeatedly plays a short animation and
 * spawns obj above itself. When hit by a soul or an attack, it spawns the breaker effect and
 * returns to the pool. Looper polls act while idle and runs the spawn bursts once act is set.
 */
using UnityEngine;
using System.Collections;

public class tubo : MonoBehaviour
{
    private SpriteRenderer spr;
    [SerializeField]
    private Sprite[] sss;
    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private GameObject breaker;

    Vector4 col;

    bool act;
    AudioSource afs;

    void Awake()
    {
	afs=GetComponent<AudioSource>();
        spr = GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        act = false;
        StartCoroutine("Looper");
    }
    void OnDisable()
    {
        StopCoroutine("Looper");
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "soul" || c.gameObject.tag == "atk")
        {
            ObjectPool.instance.GetGameObject(breaker, transform.position + new Vector3(0, 0.16f), transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D c)
    {
        if (c.gameObject.tag == "eneactiver")
        {
            // Only OnEnable clears act, so spawning goes on until the object is disabled.
            act = true;
        }
    }

    IEnumerator Looper()
    {
	    WaitForSeconds wait =new WaitForSeconds(0.06f);
	    WaitForSeconds wait_2 =new WaitForSeconds(2f);
	    Vector3 ofs = new Vector3(0, 0.16f);
    while (true)
    {
        if (!act)
        {
            yield return wait;
        }
        else
        {
            // Integer Range excludes the maximum, giving 1 to 3 spawns. With 3, each showing 4
            // frames of 0.06 seconds, a burst lasts about 0.72 seconds before the 2 second pause.
            int cou = Random.Range(1, 4);
            yield return null;
            for (int l = 0; l < cou; l++)
            {
                afs.PlayOneShot(afs.clip);
                for (int i = 0; i < 4; i++)
                {
                    // sss needs at least four sprites, and frame 0 is restored before each spawn.
                    spr.sprite = sss[i];
                    yield return wait;
                }
                spr.sprite = sss[0];
                ObjectPool.instance.GetGameObject(obj, transform.position + ofs, transform.rotation);

            }
            yield return null;
            spr.sprite = sss[0];
            yield return wait_2;
        }
    }
    }
}

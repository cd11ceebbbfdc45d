/*
 * A torch that lights when touched by a soul or an attack. While lit, its glow flickers; while
 * unlit, its colour pulses. Lighter sets the starting state from lg_outer at the end of the first
 * frame and then loops forever. OnTriggerEnter2D lights the torch and adjusts shared darkness and
 * gauge values.
 */
using UnityEngine;
using System.Collections;

public class torch : MonoBehaviour
{
    public SpriteRenderer lig;
    SpriteRenderer tor;
    public GameObject death;
    public Sprite[] ss;
    [System.NonSerialized]
    public bool act;
    [System.NonSerialized]
    public bool lg_outer;
    Vector4 defc;
    guage_actheat gah;

    void Awake()
    {
        gah = GameObject.FindGameObjectWithTag("hg").GetComponent<guage_actheat>();
        tor = GetComponent<SpriteRenderer>();
        defc = tor.color;
    }

    void OnEnable()
    {
        act = false;
        StartCoroutine("Lighter");
    }

    void OnDisabled()
    {
        StopCoroutine("Lighter");
    }


    void OnTriggerEnter2D(Collider2D c)
    {
        // && binds tighter than ||, so this reads as: not yet lit, and tagged soul or atk.
        if (!act && c.gameObject.tag == "soul" || !act && c.gameObject.tag == "atk")
        {
            lig.enabled = true;
		als.cs.ShakeStart();
            tor.sprite = ss[1];
            ObjectPool.instance.GetGameObject(death,transform.position+new Vector3(0,0.09f,0),transform.rotation);
            act = true;
            // Each torch lowers als.dark_y by 0.2 and gah.elp by 0.1 and zeroes gah.lxtm only
            // once, since act then stays true.
            als.dark_y -= 0.2f;
            gah.elp -= 0.1f;
            gah.lxtm = 0;
        }
    }

    IEnumerator Lighter()
    {
        WaitForSeconds wait = new WaitForSeconds(0.03f);
        // A single pass runs after the first frame ends. lg_outer, which this class never sets,
        // decides whether the torch starts lit.
        for (int i = 0; i < 1; i++)
        {
            yield return new WaitForEndOfFrame();
            if (lg_outer)
            {
                lig.enabled = true;
                tor.sprite = ss[1];
                act = true;
            }
            else
            {
                lig.enabled = false;
                tor.sprite = ss[0];
                act = false;
            }
        }

        while (true)
        {
            // The branch is checked again every 0.03 seconds, so lighting switches from colour
            // pulsing to glow flicker at the next step. The torch keeps whichever shade it last
            // had.
            if (lig.enabled)
            {
                lig.color = new Vector4(lig.color.r, lig.color.g, lig.color.b, Random.Range(0.6f, 1f));
                yield return wait;
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    // i 0 gives -0.1 and i 1 gives +0.1, shifting rgb darker and then lighter than
                    // the colour saved in Awake.
                    float shade = (-1 + 2 * i) * 0.1f;
                    tor.color = new Vector4(shade, shade, shade, 1) + defc;
                    yield return wait;
                }
            }
        }
    }
}

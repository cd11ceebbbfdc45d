/*
 * Runs a looping shooting animation and keeps facing the player. Update sets `hou` to -1 or 1 from
 * which side the player is on, and mirrors the sprite with it. The Looper coroutine idles through
 * frames, then flashes and fires three pooled bullets through bulletposi, which place each shot in
 * front along `hou` and pass `hou` on as its direction. Hitting a wall sets `hou` away from the
 * wall and stores the wall's near edge in `xpc`.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class shoteye : MonoBehaviour
{
    public GameObject bul;
    private float tm;
    SpriteRenderer spr;
    public Sprite[] sss;
    Vector4 col;
    float hou;
    float xpc;
    BoxCollider2D ba;
    Rigidbody2D rgd;


    private void Awake()
    {
        rgd = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        // The starting colour is captured once, so every flash can be undone by restoring it.
        col = spr.color;
    }

    private void OnEnable()
    {
        hou = 1;
        StartCoroutine("Looper");
        transform.rotation = Quaternion.Euler(0, 0, 0);
        xpc = transform.position.x;
        // The coroutine may have been stopped in the middle of a flash when the object was last
        // disabled. Restoring the colour here keeps a tinted sprite from carrying over into the
        // next activation.
        spr.color = col;
    }

    private void OnDisable()
    {
        StopCoroutine("Looper");
    }




    private void Update()
    {
        rgd.position = new Vector2(transform.position.x, transform.position.y);

        if (als.plrt.position.x <= transform.position.x)
        {
            hou = -1;
        }
        else
        {
            hou = 1;
        }



        transform.localScale = new Vector3(hou, 1, 1);
 
    }



    /// <summary>
    /// Needs at least 10 sprites in `sss`. Each cycle shows frames 0 to 5 four times at 0.06 s per
    /// frame (1.44 s). Next comes one pass over frames 6 to 9 that fires, then three more passes
    /// over them that do not.
    /// </summary>
    IEnumerator Looper()
    {
        var wait = new WaitForSeconds(0.06f);
        var wait2 = new WaitForSeconds(0.05f);

        while (true)
        {
            for (int s = 0; s < 4; s++)
            {

                for (int i = 0; i < 6; i++)
                {
                    spr.sprite = sss[i];
                    yield return wait;
                }

            }


            int ll = 0;
            for (int i = 6; i < 10; i++)
            {
                spr.sprite = sss[i];
                // Odd indices (7 and 9) lift each colour channel by 0.5, and even ones show the
                // base colour, so the sprite blinks.
                spr.color = new Vector4(col.x + (i % 2) * 0.5f, col.y + (i % 2) * 0.5f, col.z + (i % 2) * 0.5f, 1);
                if (i >= 7)
                {
                    // Fires at i = 7, 8 and 9, with `ll` set to 0, 1 and 2. That gives y offsets
                    // of -0.16, 0 and 0.16: a three-shot vertical spread.
                    bulletposi(0.16f * (ll - 1));
                    ll++;
                }
                
                yield return wait2;
                

            }
            yield return null;


            for (int s = 0; s < 3; s++)
            {
                for (int i = 6; i < 10; i++)
                {
                    spr.sprite = sss[i];
                    spr.color = new Vector4(col.x + (i % 2) * 0.5f, col.y + (i % 2) * 0.5f, col.z + (i % 2) * 0.5f, 1);
                    yield return wait2;

                }
            }

            spr.color = col;

            yield return null;



        }
    }



    void bulletposi(float yp)
    {
        // The bullet appears 0.32 units to the side the object faces. Its `pow` and scale take the
        // sign of `hou`, so it flies and faces the same way.
        var bulletc = ObjectPool.instance.GetGameObject(bul, transform.position + new Vector3(0.32f * hou, yp, 0), transform.rotation);
        bulletc.GetComponent<shoteye_tama>().pow = 1f * hou;
        bulletc.transform.localScale = new Vector3(hou, 1, 1);
    }




    private void OnCollisionEnter2D(Collision2D c)
    {
        if(c.gameObject.tag == "wall")
        {
            ba = c.gameObject.GetComponent<BoxCollider2D>();
            if (ba.transform.position.x > transform.position.x)
            {
                hou = -1;
                xpc = c.gameObject.transform.position.x - ba.size.x / 2 + ba.offset.x;
            }
            else
            {
                hou = 1;
                xpc = c.gameObject.transform.position.x + ba.size.x / 2 + ba.offset.x;
            }

            transform.localScale = new Vector3(hou, 1, 1);
        }
            
    }

}

/*
 * Alternates between drifting toward als.plrt and dashing. Looper drives the cycle: 1.2 s of
 * walking frames with speed 0.8, a stop and an 11-step flash, then a one-second dash at speed 4
 * along a direction frozen at that moment. Update keeps direction current and mirrors the sprite
 * only while not dashing; FixedUpdate keeps adding velocity along direction or houko.
 */
using UnityEngine;
using System.Collections;

public class robon : MonoBehaviour
{
    float p;
    bool act;

    Vector3 vec;
    float xvc;
    float yvc;
    float pow;
    float tm;
    Rigidbody2D rgd;
    SpriteRenderer spr;
    public Sprite[] sss;
    Vector4 col;

    public float speed;
    float timerk;
    Vector2 direction;

    Vector2 playerPos;
    Vector2 houko;
    void Awake()
    {
        rgd = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        col = spr.color;
    }
    void OnEnable()
    {

        StartCoroutine("Looper");
        timerk = 0;
        act = false;
        // Restores the colour in case a flash was cut off when the object was disabled.
        spr.color = col;
    }
    void Update()
    {
        playerPos = als.plrt.position;
        direction = new Vector2(playerPos.x - transform.position.x, playerPos.y - transform.position.y);
        direction = direction.normalized;
        if (act == true)
        {
            return;
        }
        if (transform.position.x >= playerPos.x)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }


    }
    void FixedUpdate()
    {
        if (act == false)
        {
            // Velocity is added to, not set, so it builds up each step until Looper zeroes it at
            // the next phase change.
            rgd.velocity += direction * speed * Time.fixedDeltaTime;
            rgd.position = new Vector3(rgd.position.x, rgd.position.y, 0);
        }
        else if (act == true)
        {
            rgd.velocity += houko * speed * Time.fixedDeltaTime;
            rgd.position = new Vector3(rgd.position.x, rgd.position.y, 0);
        }
    }
    IEnumerator Looper()
    {
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        WaitForSeconds wait_2 = new WaitForSeconds(0.03f);
        WaitForSeconds wait_3 = new WaitForSeconds(1);
        while (true)
        {
            rgd.velocity = Vector2.zero;
            speed = 0.8f;
            act = false;
            for (var ii = 0; ii < 3; ii++)
            {
                for (var i = 0; i < 4; i++)
                {
                    spr.sprite = sss[i];
                    yield return wait;
                }
            }

            spr.sprite = sss[4];
            speed = 0;
            rgd.velocity = Vector2.zero;
            yield return wait_2;
            for (var i = 0; i < 11; i++)
            {
                // Odd steps brighten each channel by 0.5 and even steps restore it; i ends at 10,
                // so the flash finishes on the original colour.
                spr.color = new Vector4(col.x + ((i % 2) * 0.5f), col.y + ((i % 2) * 0.5f), col.z + ((i % 2) * 0.5f), 1);
                yield return wait_2;
            }

            act = true;
            // Uses playerPos stored by the last Update, so the dash aims where the target was on
            // that frame.
            houko = new Vector2(playerPos.x - transform.position.x, playerPos.y - transform.position.y);
            houko = houko.normalized;
            spr.sprite = sss[5];
            speed = 4;
            yield return wait_3;
        }
    }
}

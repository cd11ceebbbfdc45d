/*
 * A pooled bullet that winds up before it moves. On enable its collider is off while five sprites
 * play. After that it launches horizontally at `pow` and turns its collider on. Touching an object
 * tagged "player", "atk" or "soul" spawns `effect` from the pool and returns the bullet to the
 * pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shoteye_tama : MonoBehaviour
{
    public GameObject effect;
    SpriteRenderer spr;
    Rigidbody2D rgd;
    public Sprite[] sss;
    Vector4 col;
    CircleCollider2D cir;
    public float pow;

    private void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        rgd = GetComponent<Rigidbody2D>();
        cir = GetComponent<CircleCollider2D>();
        col = spr.color;
    }

    private void OnEnable()
    {
        // With the collider off during the wind-up, the bullet cannot be hit or hit anything
        // before it launches.
        cir.enabled = false;
        spr.sprite = sss[0];
        StartCoroutine("eyeact");
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "player" || c.gameObject.tag == "atk" || c.gameObject.tag == "soul")
        {
            ObjectPool.instance.GetGameObject(effect, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
        
    }


    IEnumerator eyeact()
    {
        for(int i = 0; i < 5; i++)
        {
            spr.sprite = sss[i];
            yield return new WaitForSeconds(0.04f);
        }

        yield return new WaitForSeconds(0.1f);

        // Reached 0.3 s after enable (5 × 0.04 + 0.1). The coroutine waits before it reads `pow`,
        // so a value set right after spawning, as shoteye does, is the one used.
        rgd.velocity = new Vector2(pow, 0);
        cir.enabled = true;
        StopCoroutine("eyeact");
        yield return null;
    }
}

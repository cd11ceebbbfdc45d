/*
 * Plays the same frame sequence as spranim, with `stop` seconds per frame. It also plays
 * `adsc.clip` once through PlayOneShot at the start of every pass. After a pass, `dest` blanks the
 * sprite, waits `oku` and returns the object to the pool, `once` blanks it and stops, and
 * otherwise it loops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spranim_se : MonoBehaviour
{
    public Sprite[] imgs;
    SpriteRenderer spr;
    [Range(1, 99)] [SerializeField] public int num;
    public float stop;
    public bool dest;
    public bool once;
    public float oku;
    public AudioSource adsc;


    private void OnEnable()
    {
        spr = GetComponent<SpriteRenderer>();
        StartCoroutine("SprRandom");
    }

    private void OnDisable()
    {
        StopCoroutine("SprRandom");
    }

    IEnumerator SprRandom()
    {
        while (true)
        {
            for (int i = 0; i < num; i++)
            {
                spr.sprite = imgs[i];
                if (i == 0)
                {
                    // Tied to frame 0, so the sound repeats once per pass. For example, with `num`
                    // = 4 and `stop` = 0.1 it plays about every 0.4 s, plus a frame for the gap
                    // between passes.
                    adsc.PlayOneShot(adsc.clip);
                }
                yield return new WaitForSeconds(stop);
            }

            if (dest)
            {
                spr.sprite = null;
                // The sprite is already blank here, so during `oku` the sound can finish before
                // the object goes back to the pool.
                yield return new WaitForSeconds(oku);
                ObjectPool.instance.ReleaseGameObject(gameObject);
            }
            else if (once)
            {
                spr.sprite = null;
                StopCoroutine("SprRandom");
            }

            yield return null;
        }

    }
}

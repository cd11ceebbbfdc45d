/*
 * Plays `imgs[0]` to `imgs[num - 1]`, showing each for `stop` seconds of scaled time. After each
 * pass, `dest` clears the sprite, waits `oku` seconds and returns the object to the pool. `once`
 * clears the sprite and stops. Otherwise the pass repeats. `num` must not exceed the length of
 * `imgs`.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spranim : MonoBehaviour
{
    public Sprite[] imgs;
    SpriteRenderer spr;
    [Range(1, 99)][SerializeField] public int num;
    public float stop;
    public bool dest;
    public bool once;
    public float oku;


    private void OnEnable()
    {
        // The renderer is fetched on every enable, before the coroutine first uses it.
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
                yield return new WaitForSeconds(stop);
            }

            if (dest)
            {
                spr.sprite = null;
                yield return new WaitForSeconds(oku);
                ObjectPool.instance.ReleaseGameObject(gameObject);
            }
            else if (once)
            {
                spr.sprite = null;
                StopCoroutine("SprRandom");
            }

            // In the repeating case this adds a one-frame gap between passes.
            yield return null;
        }

    }
}

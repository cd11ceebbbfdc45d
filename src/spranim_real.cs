/*
 * Shows `imgs[0]` to `imgs[num - 1]` for `stop` seconds each, counted with WaitForSecondsRealtime.
 * That keeps it running at its set pace when `Time.timeScale` is changed or zero. After a pass,
 * `dest` returns the object to the pool at once and leaves the last sprite shown. `once` clears
 * the sprite and stops, and otherwise it loops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spranim_real : MonoBehaviour
{
    public Sprite[] imgs;
    SpriteRenderer spr;
    [Range(1, 99)] [SerializeField] public int num;
    public float stop;
    public bool dest;
    public bool once;

    WaitForSecondsRealtime wa;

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
                // A new realtime wait is made every frame, timed in unscaled seconds.
                yield return new WaitForSecondsRealtime(stop);
            }

            if (dest)
            {
                // Unlike the scaled version, there is no blank-and-wait step before release.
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

/*
 * Each frame eases x toward als.plrt and pushes y up by pow, which Looper raises in four steps as
 * it animates.
 */
using UnityEngine;
using System.Collections;

public class okuchi : MonoBehaviour {
    SpriteRenderer spr;
    [SerializeField]
    Sprite[] sss;
    [SerializeField]
    float pow;
    float rand;

    void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
    }
    void OnEnable()
    {
        rand = UnityEngine.Random.Range(0.6f, 1.0f);
        StartCoroutine("Looper");
    }
    void OnDisable()
    {
        StopCoroutine("Looper");
    }
    void Update()
    {
        // Lerp with t=deltaTime closes that fraction of the x gap each frame; SmoothStep with
        // t=deltaTime moves a small eased part of pow upward.
        transform.position = new Vector2(Mathf.Lerp(transform.position.x, als.plrt.position.x, Time.deltaTime), Mathf.SmoothStep(transform.position.y, transform.position.y + pow, Time.deltaTime));
    }
    IEnumerator Looper()
    {
        var wait = new WaitForSeconds(0.06f);
        while (true)
        {
            for (var i = 0; i < 4; i++)
            {
                spr.sprite = sss[i];
                // pow is (i+1)² times rand; e.g. rand 0.8 gives 0.8, 3.2, 7.2 and 12.8 across the
                // four frames.
                pow = (1 + i) * (1 + i) * rand;
                yield return wait;
            }
        }
    }
}

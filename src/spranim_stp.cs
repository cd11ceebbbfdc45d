/*
 * Plays a sprite sequence on real-time delays each time the object is enabled, then returns the
 * object to the pool, blanks it once, or loops. Each pass also calls pause.timestopper(false)
 * while the player still has HP.
 */
using UnityEngine;
using System.Collections;

public class spranim_stp : MonoBehaviour {

    public Sprite[] imgs;
    private SpriteRenderer spr;
    [SerializeField]
    [Range(1, 99)]
    public int num;
    public float stop;
    public bool dest;
    public bool once;
    private pause pse;

    private void Awake()
    {
        pse = GameObject.FindGameObjectWithTag("system").GetComponent<pause>();
    }

    private void OnEnable()
    {
        spr = GetComponent<SpriteRenderer>();
        StartCoroutine("SprRandom");
    }

    private void OnDisable()
    {
        StopCoroutine("SprRandom");
    }

    private IEnumerator SprRandom()
    {
        for (; ; )
        {
            if (als.plrhp > 0.0f)
            {
                pse.timestopper(false);
            }
            // num must not exceed imgs.Length; each frame lasts stop real seconds, so playback
            // continues while time is frozen.
            for (int i = 0; i < num; i++)
            {

                spr.sprite = imgs[i];
                yield return new WaitForSecondsRealtime(stop);
            }
            yield return null;
            if (dest)
            {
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

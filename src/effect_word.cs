/*
 * A pooled floating word that rises and flickers, then returns itself to ObjectPool. Awake flips
 * the text's scale when als.sakasa is positive. OnEnable resets position, alpha and the damping
 * state each time the pool reuses the object. Winker drives the flicker while Update moves the
 * text. With stopper set, the pause component on the system-tagged object stops time briefly and
 * then restarts it.
 */
using UnityEngine;
using System.Collections;
public class effect_word : MonoBehaviour
{
    TextMesh tex;
    public GameObject ge;
    public string sss;
    float yposi;
    bool act;
    Vector4 col;
    public bool stopper;
    pause pse;
    float muki;
    public float xp;

    float f = 1f;
    void Awake()
    {
        if (als.sakasa <= 0)
        {
            muki = 1;
        }
        else
        {
            muki = -1;
        }
        // muki also flips the rise direction used in Update.
        ge.transform.localScale = new Vector3(muki, muki, 1);
        tex = ge.GetComponent<TextMesh>();
        col = tex.color;
        if (stopper)
        {
            pse = GameObject.FindGameObjectWithTag("system").GetComponent<pause>();
        }
    }
    void OnEnable()
    {
        ge.transform.localPosition = new Vector3(0f, 0, -1.2f);
        tex.color = new Vector4(col.x, col.y, col.z, 1);
        act = false;
        yposi = 0;
        f = 1f;
        StartCoroutine("Winker");
    }
    void Update()
    {
        if (act)
        {
            tex.text = sss;
            // Unscaled time keeps the motion independent of Time.timeScale.
            yposi += Time.unscaledDeltaTime * 100;
            // yposi is passed as SmoothDamp's deltaTime and grows by 100 per second, and f is its
            // velocity reference; the target is 0.48 up, or down when muki is -1.
            ge.transform.localPosition = new Vector3(xp, Mathf.SmoothDamp(0, 0.48f * muki, ref f, 10f, 300f, yposi), -1.2f);
        }
    }
    IEnumerator Winker()
    {
        act = true;
        if (stopper)
        {
            pse.timestopper(true);
            // A realtime wait lets the 0.07 s gap pass regardless of what timestopper does to the
            // time scale.
            yield return new WaitForSecondsRealtime(0.07f);
            pse.timestarter(true);
        }
        for (int i = 0; i < 100; i++)
        {
            tex.color = new Vector4(col.x, col.y, col.z, Random.Range(0.8f, 1f));
            yield return new WaitForSecondsRealtime(0.04f);
            // After 21 flickers of 0.04 s (about 0.84 s) it blinks 14 times at 0.03 s, with def %
            // 2 toggling alpha between 0 and 1, and then goes back to the pool.
            if (i >= 20)
            {
                for (int def = 0; def < 14; def++)
                {
                    tex.color = new Vector4(col.x, col.y, col.z, def % 2f);
                    yield return new WaitForSecondsRealtime(0.03f);
                }
                StopCoroutine("Winker");
                ObjectPool.instance.ReleaseGameObject(gameObject);
                yield return null;
            }
        }
    }
}

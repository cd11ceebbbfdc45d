/*
 * Sets its scale to -1 when als.sakasa is positive and clears its text. Each enable starts Winker,
 * which sets act so that Update moves the local y toward 0.48 times that sign on unscaled time.
 * After two seconds Winker returns oya to the pool, and disabling stops it.
 */
using UnityEngine;
using System.Collections;

public class chainnum : MonoBehaviour {
    public TextMesh tex;
    public GameObject oya;
    public Sprite[] sss;
    public SpriteRenderer spr;
    float vel=1;
    float yposi;
    bool act;

    private float muki;

    public bool eater;
    Vector4 col;
    // Use this for initialization
    void Awake () {
        if (als.sakasa <= 0)
        {
            muki = 1.0f;
        }
        else
        {
            muki = -1.0f;
        }
        transform.localScale=new Vector3(muki,muki,1);
        col = tex.color;
        tex.text = string.Empty;
    }

    void OnEnable()
    {
        StartCoroutine("Winker");
    }

    void OnDisable()
    {
        StopCoroutine("Winker");
    }

    // Update is called once per frame
    void Update () {
        if (act)
        {
            yposi += Time.unscaledDeltaTime * 100;
            transform.localPosition = new Vector3(-0.4f, Mathf.SmoothDamp(-0 * muki, 0.48f * muki, ref vel, 10, 100,yposi), -1.2f);
        }
        
    }

    IEnumerator Winker()
    {
        act = true;
        // Real-time wait, so the release still comes while the time scale is zero.
        yield return new WaitForSecondsRealtime(2.0f);
        ObjectPool.instance.ReleaseGameObject(oya);
        yield return null;
    }
}

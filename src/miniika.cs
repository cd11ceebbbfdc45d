/*
 * Flies as a pooled projectile whose heading is held by the child object core. waiter keeps it
 * idle for a serialized delay; after that, Update turns core toward als.plrt and FixedUpdate
 * drives the body along core's up vector. Update also maps core's z angle to a sprite row and flip
 * flags, and Looper plays three frames from that row. On touching soul, atk or player, or after
 * five seconds of active time, it spawns a pooled breaker at its pose and releases itself.
 */
using UnityEngine;
using System.Collections;

public class miniika : MonoBehaviour
{
    public GameObject point; // 位置設定
    public GameObject core;
    public GameObject breaker;
    public float angle;
    public float speed; // スピード設定
    /// <summary>
    /// Interpolation factor passed to Quaternion.Lerp on each active frame to turn core toward its
    /// target.
    /// </summary>
    public float rs;
    Vector3 po; // ポジション代入用
    Rigidbody2D rgd; // リジットボディ
    SpriteRenderer spr; // スプライトレンダラ
    public Sprite[] sss; // スプライト情報
    private int kaku;
    float kai;
    float tm;
    float livt;
    [SerializeField]
    float wait;
    /// <summary>
    /// Built in Awake from wait, so changing wait later does not change the idle delay.
    /// </summary>
    WaitForSeconds wa;
    Quaternion rot;

    bool act;

    void Awake()
    {
        wa = new WaitForSeconds(wait);
        rgd = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        kaku = 0;
    }
    void OnEnable()
    {
        livt = 0;
        // Shown until Looper's first step replaces it.
        spr.sprite = sss[5];
        spr.flipY = false;
        kaku = 0;

        Vector2 from = (new Vector2(als.plrt.position.x, als.plrt.position.y) - new Vector2(this.transform.position.x, this.transform.position.y)).normalized;
        // waiter runs up to its first yield inside StartCoroutine, so within this same OnEnable it
        // resets core to the identity rotation.
        core.transform.rotation = Quaternion.FromToRotation(Vector3.up, from);
        kai = -1;
        tm = 0;
        // Integer Random.Range excludes its maximum: rand is 0–99, so 0–10 (11 of 100) picks the
        // faster band of -60 to -41, and the rest pick -40 to -31.
        int rand = Random.Range(0, 100);
        if(rand <= 10)
        {
            speed = Random.Range(-60, -40);
        }
        else
        {
            speed = Random.Range(-40, -30);
        }
        angle = Random.Range(1.0f,5.0f);
        StartCoroutine("Looper");
        StartCoroutine("waiter");

        rgd.isKinematic = false;
    }
    void OnDisable()
    {
        rgd.velocity = Vector3.zero;
        rgd.isKinematic = true;
        StopCoroutine("Looper");
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "soul" || c.gameObject.tag == "atk" || c.gameObject.tag == "player")
        {
            ObjectPool.instance.GetGameObject(breaker, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }


    IEnumerator waiter()
    {
        act = false;
        core.transform.rotation = Quaternion.Euler(0, 0, 0); 
        yield return wa;
        act = true;
        yield return null;
    }
    IEnumerator Looper()
    {
        // The frame interval scales inversely with speed; -30 gives 0.1 s and -60 gives 0.05 s. It
        // is built once, so it stays fixed for this run.
        var wait = new WaitForSeconds(3 / Mathf.Abs(speed));
        tm = 0;
        while (true)
        {
            for (var i = 0; i < 3; i++)
            {
                // Row kaku holds three frames at 3*kaku to 3*kaku+2.
                spr.sprite = sss[i + 3 * kaku];
                yield return wait;
            }
        }
    }

    void Update()
    {
        // While idle, neither steering, the sprite row nor the lifetime count is updated.
        if (!act) return;
        // 矢印の回転をリアルタイムで反映します

        if (core.transform.localEulerAngles.z > 337.5f && core.transform.localEulerAngles.z <= 360.0f || core.transform.localEulerAngles.z >= 0.0f && core.transform.localEulerAngles.z <= 22.5f)
        {
            kaku = 0;
            spr.flipX = false;
            spr.flipY = false;
        }
        else if (core.transform.localEulerAngles.z <= 157.5f)
        {
            // e.g. z=100: floor(77.5/45)=1, plus 1 gives row 2, drawn unflipped.
            kaku = Mathf.FloorToInt((core.transform.localEulerAngles.z - 22.5f)/ 45) + 1;
            spr.flipX = false;
            spr.flipY = false;
        }
        else if(core.transform.localEulerAngles.z > 157.5f && core.transform.localEulerAngles.z <= 202.5f)
        {
            // Near 180 degrees it uses row 0 flipped vertically.
            kaku = 0;
            spr.flipX = false;
            spr.flipY = true;
        }
        else
        {
            // e.g. z=300: floor(277.5/45)=6, minus 3 gives row 3, drawn with both flips.
            kaku = Mathf.FloorToInt((core.transform.localEulerAngles.z - 22.5f) / 45) - 3;
            spr.flipX = true;
            spr.flipY = true;
        }


        // livt grows only on active frames, so the five seconds start after the idle delay.
        if (livt >= 5)
        {
            ObjectPool.instance.GetGameObject(breaker, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
        livt += Time.deltaTime;
        // tm grows by deltaTime times angle, where angle is 1–5, so steering stops after 24 to 120
        // seconds of active time.
        if (tm > 120)
        {
            return;
        }
        Vector2 to = (new Vector2(als.plrt.position.x, als.plrt.position.y) - new Vector2(this.transform.position.x, this.transform.position.y)).normalized;
        rot = Quaternion.FromToRotation(Vector3.up, to);
        core.transform.rotation = Quaternion.Lerp(core.transform.rotation, rot, rs);
        tm += (Time.deltaTime * 1) * angle;
    }

    // Rigidbodyに力を加える前の固定時間ごとに呼ばれるメソッド
    void FixedUpdate()
    {
        // speed is negative, so negating core.up sends it along core.up; e.g. speed -40 with a
        // 0.02 s step gives 0.8 units per second.
        rgd.velocity = -core.transform.up * Time.fixedDeltaTime * speed; 
    }
}

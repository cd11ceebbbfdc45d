/*
 * Drives a chain of up to five body segments below a head that moves straight toward als.plrt.
 * Awake instantiates five segments from tamas and stores this object in slot 5 of six parallel
 * arrays; OnEnable activates the first num segments. Each frame the head moves toward the target
 * and sways on a SmoothStep ping-pong, and tamamove places each segment 0.12 units apart below it
 * with its own sway. Hits from soul, atk or player fling the active segments, and leaving a
 * destroyarea deactivates every slot, this object included.
 */
using UnityEngine;

public class mukade : MonoBehaviour {
    public GameObject tamas;
    public GameObject[] ts;
    Vector3[] tp;
    SpriteRenderer[] sprs;
    float[] xp;
    /// <summary>
    /// Per-slot ping-pong state: p eases from mi to ma as tm advances, and the two ends swap each
    /// time p reaches 0 or 1.
    /// </summary>
    float[] tm;
    float[] p;
    float[] mi;
    float[] ma;
    float[] phase;
    Rigidbody2D[] rgd;

    [Range(1,5)]
    [SerializeField]
    public int num;

    public Sprite[] sss;
    public float speed;
    // Use this for initialization
    void Awake () {
        // Six slots: indices 0 to 4 are segments and index 5 is this object, so only five
        // segments are instantiated.
        ts = new GameObject[6];
        tp = new Vector3[6];
        xp = new float[6];
        tm = new float[6];
        p = new float[6];
        mi = new float[6];
        ma = new float[6];
        phase = new float[6];
        sprs = new SpriteRenderer[6];
        rgd = new Rigidbody2D[6];
        for (int i = 0; i < 5; i++)
        {
            ts[i] = Instantiate(tamas, transform.position + new Vector3(0, (-0.12f) * (i + 1)), transform.rotation);
            tp[i] = transform.position + ts[i].transform.position;
            sprs[i] = ts[i].gameObject.GetComponent<SpriteRenderer>();
            rgd[i] = ts[i].GetComponent<Rigidbody2D>();
            ts[i].SetActive(false);
            // Replaced in OnEnable by 0.2 per segment.
            phase[i] = (0.05f) * i;
        }
        ts[5] = gameObject;
    }
    private void OnEnable()
    {
        for (int i = 0; i < num; i++) 
        {
            ts[i].SetActive(true);
            // e.g. segment 3 starts 0.6 along its first swing, so it reaches the end after 0.4 s,
            // while segment 0 takes a full second.
            phase[i] = (0.2f) * i;
            mi[i] = 0;
            ma[i] = 1;
            tm[i] = 0;
            if (i == num - 1)
            {
                // The last active segment gets sss[1] and all the others get sss[0]; num is
                // limited to 1–5.
                sprs[i].sprite = sss[1];
            }
            else
            {
                sprs[i].sprite = sss[0];
            }
        }
        phase[5] = ( 0.1f );
        mi[5] = 0;
        ma[5] = 1;
        tm[5] = 0;
    }
    // Update is called once per frame
    void Update () {
        Vector3 playerPos = als.plrt.position;
        Vector3 direction = playerPos - transform.position ;

        direction = direction.normalized;
        transform.position += direction * speed * Time.deltaTime;
            // All five segments are positioned on every frame, including those left inactive when
            // num is below 5.
            tamamove(0, phase[0]);
            tamamove(1, phase[1]);
            tamamove(2, phase[2]);
            tamamove(3, phase[3]);
            tamamove(4, phase[4]);

        // SmoothStep clamps t, so p hits the end exactly once tm reaches 1; reversing the ends and
        // resetting tm gives about one second per swing.
        p[5] = Mathf.SmoothStep(mi[5], ma[5], tm[5]);
        if (p[5] == 0)
        {
            phase[5] = 0;
            mi[5] = 0;
            ma[5] = 1;
            tm[5] = 0;
        }
        else if (p[5] == 1)
        {
            phase[5] = 0;
            mi[5] = 1;
            ma[5] = 0;
            tm[5] = 0;
        }
        tm[5] += Time.deltaTime * 1;
        // Maps p to a sideways speed between -0.1 and 0.1 units per second.
        xp[5] = Mathf.Lerp(-0.1f, 0.1f, p[5]);
        transform.position += (new Vector3(xp[5], 0)) * Time.deltaTime;

    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "destroyarea")
        {
            for (int i = 0; i < 6; i++)
            {
                ts[i].SetActive(false);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "soul" || c.gameObject.tag == "atk" || c.gameObject.tag == "player")
        {
            for (int i = 0; i < num; i++)
            {
                // Each axis gets a magnitude of 1–2 with a random sign: Range(0,2) returns 0 or 1,
                // giving -1+2=1 or -1+0=-1.
                rgd[i].velocity = new Vector3(UnityEngine.Random.Range(1f, 2f) * (-1 + ((2 - (UnityEngine.Random.Range(0, 2) * 2)))), UnityEngine.Random.Range(1f, 2f) * (-1 + ((2 - (UnityEngine.Random.Range(0, 2) * 2)))));
            }
        }
    }
    void tamamove(int number, float f)
    {
        // The offset f is the segment's phase; phase is cleared at the first end reached, so it
        // only shortens that first swing.
        p[number] = Mathf.SmoothStep(mi[number], ma[number], tm[number] + f);
        if (p[number] == 0)
        {
            phase[number] = 0;
            mi[number] = 0;
            ma[number] = 1;
            tm[number] = 0;
        }
        else if (p[number] == 1)
        {
            phase[number] = 0;
            mi[number] = 1;
            ma[number] = 0;
            tm[number] = 0;
        }
        tm[number] += Time.deltaTime * 1;
        // Segment x is set outright within ±0.05 of the head's x, not added to, and y is fixed at
        // 0.12*(number+1) below the head.
        xp[number] = Mathf.Lerp((-0.05f) + transform.position.x, 0.05f + transform.position.x, p[number]);
        ts[number].transform.position = new Vector3(xp[number], transform.position.y - 0.12f * (number + 1));
    }
}

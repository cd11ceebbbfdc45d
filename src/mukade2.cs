/*
 * Moves a head toward als.plrt with a constant upward bias and a sine sway on x, and trails up to
 * five instantiated segments beneath it. Awake fills slots 0–4 with copies of tamas and slot 5
 * with this object; OnEnable activates num segments and gives the last one the sss[1] sprite. Each
 * frame tamamove eases every segment's x toward the object ahead of it, adds its own sine sway and
 * keeps y at 0.12-unit spacing. Hits fling the active segments, a destroyarea exit deactivates all
 * six slots, and OnDestroy destroys them.
 */
using UnityEngine;

public class mukade2 : MonoBehaviour
{
    public GameObject tamas;
    public GameObject[] ts;
    Vector3[] tp;
    SpriteRenderer[] sprs;
    float[] xp;
    float[] tm;
    float[] p;
    float[] mi;
    float[] ma;
    float[] phase;
    Rigidbody2D[] rgd;

    [Range(1, 5)]
    [SerializeField]
    public int num;

    public Sprite[] sss;
    public float speed;

    /// <summary>
    /// Sine phase in radians, advanced by haba per second and reset on enable.
    /// </summary>
    float timerk;

    /// <summary>
    /// Eased x per segment, kept between frames so each segment trails its leader.
    /// </summary>
    float[] fp = new float[5];

    public float haba;

    public float slow;
    // Use this for initialization
    void Awake()
    {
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
            phase[i] = (0.05f) * i;
        }
        ts[5] = gameObject;
    }
    private void OnEnable()
    {
        for (int i = 0; i < num; i++)
        {
            ts[i].SetActive(true);
            phase[i] = (0.2f) * i;
            mi[i] = 0;
            ma[i] = 1;
            tm[i] = 0;
            if (i == num - 1)
            {
                sprs[i].sprite = sss[1];
            }
            else
            {
                sprs[i].sprite = sss[0];
            }
        }
        phase[5] = (0.1f);
        mi[5] = 0;
        ma[5] = 1;
        tm[5] = 0;
        timerk = 0;
    }
    // Update is called once per frame
    void Update()
    {
        Vector3 playerPos = als.plrt.position;
        Vector3 direction = playerPos - transform.position;

        // Adding (0,2,0) to a unit vector keeps the net motion upward; e.g. a target straight
        // below gives (0,-1,0)+(0,2,0)=(0,1,0).
        direction = direction.normalized + new Vector3(0,2,0);
        transform.position += direction * speed * Time.deltaTime;
        tamamove(0, phase[0]);
        tamamove(1, phase[1]);
        tamamove(2, phase[2]);
        tamamove(3, phase[3]);
        tamamove(4, phase[4]);
        timerk += haba * Time.deltaTime;
        // Sideways speed is Sin(timerk)*slow*40 units per second.
        transform.position = transform.position + new Vector3(Mathf.Sin(timerk) * slow * 40 * Time.deltaTime, 0, 0);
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
    void OnDestroy()
    {
        // Slot 5 is this gameObject, so this also destroys it along with the segments made in
        // Awake.
        foreach(GameObject g in ts)
        {
            Destroy(g);
        }
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "soul" || c.gameObject.tag == "atk" || c.gameObject.tag == "player")
        {
            for (int i = 0; i < num; i++)
            {
                rgd[i].velocity = new Vector3(UnityEngine.Random.Range(1f, 2f) * (-1 + ((2 - (UnityEngine.Random.Range(0, 2) * 2)))), UnityEngine.Random.Range(1f, 2f) * (-1 + ((2 - (UnityEngine.Random.Range(0, 2) * 2)))));
            }
        }
    }
    void tamamove(int number, float f)
    {
        // When timeScale is 0 the lerp is skipped and fp keeps its last value.
        if (Time.timeScale > 0)
        {
            if (number == 0)
            {
                // Lerp with t=0.8 keeps 80% of the segment's own x and moves 20% toward the
                // leader; e.g. leader at 1 and segment at 0 gives 0.2.
                fp[number] = Mathf.Lerp(transform.position.x, ts[number].transform.position.x, 0.8f);
            }
            else
            {
                fp[number] = Mathf.Lerp(ts[number - 1].transform.position.x, ts[number].transform.position.x, 0.8f);
            }
        }
        // The sway is offset by one radian per segment and added to the eased x, so it carries
        // into the next frame's lerp; y is set directly from the head.
        ts[number].transform.position = new Vector3(fp[number] + Mathf.Sin(timerk + (number + 1)) * slow * 80 * Time.deltaTime, (number + 1) * -0.12f + transform.position.y, 0);
    }
}

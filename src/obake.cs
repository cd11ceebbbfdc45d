/*
 * Moves toward als.plrt with a vertical sine bob, mirrored by which side of it the object is on,
 * and loops four frames starting at doc. When enabled with enemy_hp's hp at zero or below, it
 * rolls a form: frames 0–3 with maxhp 3 and the smaller collider radius, or frames 4–7 with maxhp
 * 6 and the larger radius.
 */
using UnityEngine;
using System.Collections;

public class obake : MonoBehaviour {
    SpriteRenderer spr;
    [SerializeField]
    Sprite[] sss;
    public float waittime;

    int doc;
    CircleCollider2D cic;

    enemy_hp eh;
    public float speed;
    float timerk;
    public float haba;
    public float slow;

    void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        cic = GetComponent<CircleCollider2D>();
        eh = GetComponent<enemy_hp>();
    }
    void OnEnable()
    {
        timerk = 0;
        StartCoroutine("Looper");
        // With hp above zero, the previous form, collider and doc are kept.
        if (eh.hp <= 0)
        {
            // rand is 0–99, so 0–80 (81 of 100) picks the small form.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand <= 80)
            {
                doc = 0;
                eh.maxhp = 3;
                cic.radius = 0.08842815f;
            }
            else
            {
                doc = 4;
                eh.maxhp = 6;
                cic.radius = 0.1385024f;
            }
        }
    }
    void OnDisable()
    {
        timerk = 0;
        StopCoroutine("Looper");
    }
    void Update()
    {
        timerk += haba * Time.deltaTime;
        Vector3 playerPos = als.plrt.position;
        Vector3 direction = playerPos - transform.position;

        direction = direction.normalized;
        // The bob adds Sin(timerk)*slow*80 units per second vertically; haba sets how fast timerk,
        // in radians, advances.
        transform.position += (direction * speed * Time.deltaTime) + new Vector3(0, Mathf.Sin(timerk * 1) * slow * Time.deltaTime * 80, 0);
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        if (transform.position.x >= playerPos.x)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    IEnumerator Looper()
    {
        // Read once per enable, so a change to waittime applies after the next enable.
        var wait = new WaitForSeconds(waittime);
        while (true)
        {
            for (var i = 0; i < 4; i++)
            {
                spr.sprite = sss[i + doc];
                yield return wait;
            }
        }
    }
}

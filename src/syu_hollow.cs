/*
 * A homing mover. On enable it points `core` at `als.plrt` and rolls a random speed and turn-time
 * factor. Each frame, Update eases `core` toward the player. FixedUpdate pushes the body along
 * `core`, so the object follows where `core` points. Update also picks one of four sprite rows
 * from `core`'s z angle, and Looper animates that row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class syu_hollow : MonoBehaviour
{
    public GameObject point;
    public GameObject core;
    public float angle;
    public float speed;
    public float rs;
    Vector3 po;
    Rigidbody2D rgd;
    SpriteRenderer spr;
    public Sprite[] sss;
    int kaku;
    float kai;
    float tm;
    Quaternion rot;

    private void Awake()
    {
        rgd = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        kaku = 0;
        
    }

    private void OnEnable()
    {
        Vector2 from = new Vector2(als.plrt.position.x, als.plrt.position.y) - new Vector2(transform.position.x, transform.position.y);
        from = from.normalized;
        core.transform.rotation = Quaternion.FromToRotation(Vector3.up, from);
        kai = -1;
        tm = 0;
        // The int form of Random.Range excludes its upper bound. Values 0 to 10 (11 of 100) pick a
        // speed from -60 to -41, and the rest pick -40 to -31.
        int rand = Random.Range(0, 100);
        if (rand <= 10)
        {
            speed = Random.Range(-60, -40);
        }
        else
        {
            speed = Random.Range(-40, -30);
        }
        angle = Random.Range(1.0f, 5.0f);
        StartCoroutine("Looper");
        // Turns physics back on after OnDisable left the body kinematic and still, so a reused
        // object starts from rest.
        rgd.isKinematic = false;
    }

    private void OnDisable()
    {

        rgd.velocity = Vector3.zero;
        rgd.isKinematic = true;
        StopCoroutine("Looper");
    }


    IEnumerator Looper()
    {
        // Set once per activation, so faster movers animate faster. For example, a speed of -40
        // gives 0.075 s per frame.
        var wait = new WaitForSeconds(3.0f / Mathf.Abs(speed));
        while (true)
        {

            
            for (int i = 0; i < 4; i++)
            {
                // Four frames per row and rows 0 to 3, so `sss` needs 16 sprites.
                spr.sprite = sss[i + kaku * 4];
                yield return wait;

            }

        }
    }
    
    private void Update()
    {
        // Splits the angle into 90° sectors centred on the four axes. For example, z = 90
        // (`core`'s up rotated to point left) picks row 0, and z = 0 picks row 3.
        if(core.transform.localEulerAngles.z >= 45 && core.transform.localEulerAngles.z < 135)
        {
            kaku = 0;
        }
        else if (core.transform.localEulerAngles.z >= 135 && core.transform.localEulerAngles.z < 225)
        {
            kaku = 2;
        }
        else if (core.transform.localEulerAngles.z >= 225 && core.transform.localEulerAngles.z < 315)
        {
            kaku = 1;
        }
        else if(core.transform.localEulerAngles.z >= 315 && core.transform.localEulerAngles.z < 360 || core.transform.localEulerAngles.z >= 0 && core.transform.localEulerAngles.z < 45)
        {
            kaku = 3;
        }

        // Steering stops once `tm` passes 120. `tm` grows at `angle` per second, so that happens
        // after 24 to 120 s. After that the object keeps flying straight, but the sprite row still
        // follows `core`.
        if(tm > 120)
        {
            return;
        }
        Vector2 to = new Vector2(als.plrt.position.x, als.plrt.position.y) - new Vector2(transform.position.x, transform.position.y);
        to = to.normalized;
        

        rot = Quaternion.FromToRotation(Vector3.up, to);

        // `rs` is the fraction of the remaining turn covered each frame, so a larger `rs` tracks
        // the player more tightly.
        core.transform.rotation = Quaternion.Lerp(core.transform.rotation, rot, rs);

        tm += Time.deltaTime * 1 * angle;
        
    }

    private void FixedUpdate()
    {

        // `speed` is negative, so minus `core.up` times `speed` points along `core.up`, which is
        // toward the aim. For example, -50 × 0.02 gives 1 unit per second.
        rgd.velocity = -core.transform.up * Time.fixedDeltaTime * speed;
    }
}

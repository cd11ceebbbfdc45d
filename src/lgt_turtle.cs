/*
 * Moves an enemy sideways at a fixed speed, turning around and snapping to the edge of any box
 * collider its short forward ray hits, while Looper cycles five sprites and flickers a light
 * sprite's alpha. A trigger tagged soul or atk puts it in its lit state: the light renderer turns
 * on and the frame base jumps from 0 to 5, so Looper plays the second set of frames. The lit state
 * in act outlives disable and re-enable, and OnEnable restores the light and frame set from it;
 * leaving a destroyarea trigger clears it.
 */
using UnityEngine;
using System.Collections;
using System;

public class lgt_turtle : MonoBehaviour
{
    private SpriteRenderer spr; //スプライト格納

    public SpriteRenderer lig;//光スプライの格納

    private Rigidbody2D rgd; //自身のリジットボディ格納

    public Sprite[] sss; //ライト用スプライト配列

    private bool act;//活動判定

    /// <summary>
    /// Captured from the renderer in Awake and written back on each qualifying hit.
    /// </summary>
    private Vector4 col;//基本カラー

    public float wt;//アニメーションの待機時間

    /// <summary>
    /// Offset into sss: 0 selects frames 0–4 and 5 selects frames 5–9, so sss needs at least ten
    /// entries.
    /// </summary>
    private int hab;//スプライト配列の基準

    private enemy_hp ehp;//敵HPスクリプトの格納

    /// <summary>
    /// Either +1 or -1; it signs the ray direction and the movement speed, and becomes the x scale
    /// that mirrors the sprite.
    /// </summary>
    private float muki;//移動方向判定

    public float pow;//移動スピード

    private float xp;//移動の瞬間計算用

    [SerializeField]
    private bool isEnable;

    public LayerMask mask;
    private RaycastHit2D isHit;



    /// <summary>
    /// Seconds since enabling or since the last ray hit, counted up in Update; hakokoushin lifts
    /// the body only when a hit comes within 0.1 s of that reset.
    /// </summary>
    private float fujyou; //浮上処理カウント

    void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        ehp = GetComponent<enemy_hp>();
        rgd = GetComponent<Rigidbody2D>();
        col = spr.color;
        act = false;
        lig.enabled = false;
        hab = 0;
        muki = 1;
    }

    void OnEnable()
    {
        fujyou = 0;
        if (act == true)
        {
            hab = 5;
            lig.enabled = true;
        }
        else
        {
            hab = 0;
            lig.enabled = false;
        }
        // OnDisable makes the body kinematic, so physics is switched back on here.
        rgd.isKinematic = false;
        StartCoroutine("Looper");
    }
    void OnDisable()
    {
        StopCoroutine("Looper");
        rgd.velocity = Vector2.zero;
        rgd.isKinematic = true;
    }
    void FixedUpdate()
    {
        hakokoushin();
        xp = muki * pow;
        rgd.position += new Vector2(xp * Time.fixedDeltaTime, 0);//移動
    }


    void hakokoushin()
    {
        // Checks only the mask layers, 0.18 units ahead in the current direction.
        isHit = Physics2D.Raycast(this.transform.position, (this.transform.right * muki), 0.18f, mask);
        if (isHit)
        {
            float snapx = 0;
            BoxCollider2D box = isHit.collider.gameObject.GetComponent<BoxCollider2D>();
            // The side comes from the hit object's x, not from the ray; e.g. a box at x=4 with
            // size.x=1 and offset 0 lies to the right, so muki becomes -1 and snapx is 3.5, its
            // left edge.
            if (box.transform.position.x > this.transform.position.x)
            {
                muki = -1;
                snapx = isHit.collider.gameObject.transform.position.x - (box.size.x / 2) + box.offset.x;
            }
            else
            {
                muki = 1;
                snapx = isHit.collider.gameObject.transform.position.x + (box.size.x / 2) + box.offset.x;
            }
            this.transform.localScale = new Vector3(muki, 1, 1);
            this.transform.position = new Vector3(snapx, this.transform.position.y);
            // A second hit within 0.1 s of the last reset raises the body by half the box height.
            if (fujyou <= 0.1f)
            {
                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + (box.size.y / 2));
            }
            fujyou = 0;
        }
    }


    void Update()
    {
        fujyou += Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "soul" || c.gameObject.tag == "atk")
        {
            if (lig.enabled == false)
            {
                // Only the unlit-to-lit change lowers als.dark_y, so further hits while lit do not
                // lower it again.
                als.dark_y -= 0.2f;
            }
            lig.enabled = true;
            act = true;
            hab = 5;
            spr.color = col;
            // With hp at or below zero the light still turns on, but the unlit frames stay and act
            // is cleared, so a later re-enable starts unlit.
            if (ehp.hp <= 0)
            {
                act = false;
                hab = 0;
            }
        }
    }

    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "destroyarea")
        {
            act = false;
        }
    }

    IEnumerator Looper()
    {
        // Built once per coroutine start, so a change to wt takes effect only after the next
        // enable.
        var wait = new WaitForSeconds(wt);
        while (true)
        {
            for (var i = 0; i < 5; i++)
            {
                float iii = (-1 + (2 * i)) * 0.1f;
                // Reads hab on every step, so a hit switches frame sets in the middle of a loop.
                spr.sprite = sss[i + hab];
                // Keeps the light's RGB and picks a random alpha between 0.6 and 1 on every frame
                // step.
                lig.color = new Vector4(lig.color.r,lig.color.g,lig.color.b, UnityEngine.Random.Range(0.6f,1));
                yield return wait;
            }

        }
    }
}

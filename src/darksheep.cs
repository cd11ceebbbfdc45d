/*
 * Moves a pooled enemy horizontally through its Rigidbody2D and reverses at boxes it runs into.
 * Looper alternates a walking phase with a slower phase, changing subp, which FixedUpdate
 * multiplies into the speed. Kinematic mode and velocity are reset as the object is enabled and
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class darksheep : MonoBehaviour {
    private SpriteRenderer spr;

    [SerializeField]
    private Sprite[] sss;
    Rigidbody2D rgd;
    float muki;
    public LayerMask mask;
    [SerializeField]
    bool isEnable;
    RaycastHit2D isHit;
    
    int hab;
    public float pow;
    float xp;

    enemy_hp eh;
    float subp;
    void Awake() {
        spr= GetComponent<SpriteRenderer>();
        eh=GetComponent<enemy_hp>();
        rgd =GetComponent<Rigidbody2D>();
        hab=0;
        muki=-1;
    }
    void OnEnable() {
        fujyou=0;
        subp=1;
        StartCoroutine("Looper");
        rgd.isKinematic=false;
    }
    void OnDisable() {
        StopCoroutine("Looper");
        rgd.velocity=Vector2.zero;
        rgd.isKinematic=true;
  
    }
    void FixedUpdate() {
        hakokoushin();
        xp =(muki*pow) *subp;
        rgd.position +=new Vector2(xp * Time.fixedDeltaTime,0);
        
    }
    /// <summary>
    /// A 0.16 ray in the facing direction finds a box, and the enemy then heads away from its
    /// centre, left if the box is to the right. The sprite is flipped with a negative x scale.
    /// </summary>
    void hakokoushin() {
        isHit =Physics2D.Raycast(transform.position,transform.right * muki,
        0.16f, mask);
        if (isHit) {
            float xx=0;
            BoxCollider2D ba =isHit.collider.gameObject.GetComponent<BoxCollider2D>();
            if (ba.transform.position.x > transform.position.x) {
                muki=-1;
                xx= isHit.collider.gameObject.transform.position.x - ba.size.x / 2 + ba.offset.x;
            } else {
                muki=1;
                xx =isHit.collider.gameObject.transform.position.x + ba.size.x / 2 + ba.offset.x;
            }
            transform.localScale =new Vector3(-muki,1,1);
            fujyou =0;
        }

    }
    float fujyou;
	void Update () {
        fujyou += Time.deltaTime;
	}

    /// <summary>
    /// Walks for a random 2 to 8 cycles of sprites 0 to 3, since the int upper bound is exclusive,
    /// so 0.8 to 3.2 s. Then at 0.3 speed it plays 4, 5, five loops of 5 to 7, then 5 and 4. For
    /// example, a pow of 2 moves at 0.6 units per second there.
    /// </summary>
    IEnumerator Looper() {
         WaitForSeconds wait =new WaitForSeconds(0.1f);
        
        while (true) {
            int kai=Random.Range(2,9);
            subp=1;
            for (int i=0;i<kai;i++) {
                for (int l=0;l<4;l++) {
                    spr.sprite = sss[l];
                    yield return wait;
                }
            }
            subp=0.3f;
            spr.sprite = sss[4];
            yield return wait;
            spr.sprite = sss[5];
            yield return wait;
            for (int i=0;i<5;i++) {
                for (int l=5;l<8;l++) {
                    spr.sprite = sss[l];
                    yield return wait;
                }
            }
            spr.sprite = sss[5];
            yield return wait;
            spr.sprite = sss[4];
            yield return wait;
            yield return null;
        }
    }
}

/*
 * Homes a pooled enemy toward als.plrt.position with a sine bob, flipping to face the target. Its
 * speed and animation depend on als.brave.
 */
using UnityEngine;
using System.Collections;

public class dreameater : MonoBehaviour {
    public float speed;
    float pow;
    float timerk;
    public float haba;
    public float slow;
    public Sprite[] imgs;
    SpriteRenderer spr;
    [Range(1,99)]
    [SerializeField]
    public int num;
    public float stop;
    int doc;
    CircleCollider2D cic;

    enemy_hp eh;
    void Awake() {
        spr=GetComponent<SpriteRenderer>();
        cic =GetComponent<CircleCollider2D>();
        eh =GetComponent<enemy_hp>();
    }
    
    void OnEnable() {
        timerk=0;
        pow=1;
        StartCoroutine("Sleep");
        // Only a fresh enemy with hp 0 picks a variant; rr is 0 to 99. The 21 values up to 20 give
        // the small form (sprite offset 0, maxhp 3); the rest use offset 6 and maxhp 5.
        if (eh.hp > 0) {
            return;
        }
        int rr =UnityEngine.Random.Range(0,100);
        if (rr <= 20) {
            doc=0;
            eh.maxhp=3;
            cic.radius =0.08842815f;
        } else {
            doc=6;
            eh.maxhp=5;
            cic.radius=0.1385024f;
        }
    }
    void OnDisable() {
        
        timerk=0;
        StopCoroutine("Sleep");
    }

	void Update () {
        Move();
	}
    void Move () {
        timerk+= haba *Time.deltaTime;
        Vector3 playerPos=als.plrt.position;
        Vector3 direction =(playerPos - transform.position);
        direction=direction.normalized;
        transform.position =transform.position +  direction*speed*pow*Time.deltaTime 
            + new Vector3(0,Mathf.Sin(timerk * 1)*slow*Time.deltaTime *80,0);
        
        if (transform.position.x >= playerPos.x) {
            transform.localScale=new Vector3(1,1,1);
        } else {
            transform.localScale=new Vector3(-1,1,1);
        }
        if (!als.brave){
            pow=0.2f;
            stop=1;
        }else{
            pow=1;
            stop=0;
        }
    }
    
    /// <summary>
    /// When als.brave is false, it shows six sprites from doc, each held for up to ten short waits
    /// and cut short once brave returns. Otherwise it shows num sprites from doc, 0.02 s apart, so
    /// imgs needs doc plus num entries, for example twelve for doc 6 and num 6.
    /// </summary>
    IEnumerator Sleep () {
            WaitForSeconds wait =new WaitForSeconds(0.02f);
        while (true) {
            if (!als.brave){
                for (int i=0;i<6;i++) {
                    spr.sprite = imgs[i+doc];
                    for (int c=0;c<10;c++) {
                        if (als.brave) {break;}
                        yield return new WaitForSeconds(0.001f);
                    }
                }
            }else {
                for (int i=0;i<num;i++) {
                    spr.sprite = imgs[i+doc];
                    yield return wait;
                }
                
                
            }
        }
    }
}

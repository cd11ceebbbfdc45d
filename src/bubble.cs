/*
 * While intact, the bubble follows the player and holds als.skl_n[6] at -0.4. A hit from an enemy
 * or trap hides it and sets that value to 0 for 10 s, after which it shows again. It stays hidden
 * once als.ending is set, and it plays sound 6 whenever it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class bubble : MonoBehaviour
{

    CircleCollider2D crc;
    SpriteRenderer spr;
    float tm;
    bool act;   //やられたとき
    [SerializeField]
    private se_tarminal sets;   //SE
    void Awake()
    {
        crc = GetComponent<CircleCollider2D>();
        spr = GetComponent<SpriteRenderer>();
    }
    void OnEnable(){
        tm = 0;
        act = false;
    }
    void OnDisable(){
        sets.Sounds(6);
    }
    // Update is called once per frame
    void Update()
    {
        //プレイヤーの位置に
        if(!act){
        transform.position = als.plrt.position;
        // This is written every frame, so the value stays at -0.4 for as long as the bubble is up.
        als.skl_n[6] = -.4f;
        }else{
            //十秒経つ
            tm += Time.deltaTime;
            als.skl_n[6] = 0f;
            if(tm>=10){
                //リセット
                act = false;
                spr.enabled = true;
                crc.enabled = true;
            }
        }
        // This runs after the branch above, so during the ending it hides the bubble again even
        // right after a 10 s restore.
        if(als.ending){
            crc.enabled = false;
            spr.enabled = false;
            tm = 0;
        }
    }
    void OnTriggerEnter2D(Collider2D c){
        if(c.gameObject.tag == "enemy" || c.gameObject.tag == "trap"){
            crc.enabled = false;
            spr.enabled = false;
            act = true;
            tm = 0;
        }
    }
}

/*
 * A falling spark that drifts sideways at a random speed and falls at a constant g + 1 units per
 * second. It returns to the pool when its particle system stops or when it touches an enemy.
 * Update moves it only while Time.timeScale is above 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class uturibi : MonoBehaviour
{
    CircleCollider2D col;
    ParticleSystem prt;
    bool act;   //無敵
    bool init;  //初期化チェック
    SpriteRenderer spr;
    private Vector3 pow;  //飛ぶ
    float xp, yp;   //ベクトル
    int minu;
    [SerializeField]
    [Range(0,.5f)]
    public float cooltime;    //クールタイム
    [Range(0f, 1f)]
    [SerializeField]
    public float g; //重力
    public GameObject stnget;
    private void Awake()
    {
        col = GetComponent<CircleCollider2D>();
        prt = GetComponent<ParticleSystem>();
        spr = GetComponent<SpriteRenderer>();
    }
    void OnEnable()
    {
        act = false;
        init = false;
        col.enabled = true;
        spr.enabled = true;
        // StartCoroutine runs StoneActive up to its first yield right away, so xp and yp are set
        // before Update first reads them.
        StartCoroutine("StoneActive");
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale >0)
        {
        // pow is rebuilt each frame from the values StoneActive chose.
        pow = new Vector2(xp, yp);
        if(prt.isStopped){
            ObjectPool.instance.ReleaseGameObject(gameObject);  //戻す
            if(prt.startSize <= -2f){
                ObjectPool.instance.ReleaseGameObject(gameObject);  //戻す
            }
        }else{
            //速度に時間を足す
            transform.position += pow * Time.deltaTime + new Vector3(0, -g -1) * Time.deltaTime;
        }
        }
    }
    void OnTriggerEnter2D(Collider2D c){    //重複
        if(c.gameObject.tag =="enemy"){
            act = true;
            spr.enabled = false;
            //戻す
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
    IEnumerator StoneActive(){  //初手
        WaitForSeconds wait = new WaitForSeconds(cooltime);
        while(true){
            // minu of 0 or 1 maps to a sign of -1 or +1, so xp lies between 0.1 and 0.9 in either
            // direction.
            minu = Random.Range(0, 2);
            xp = Random.Range(0.1f, 0.9f) * (-1 + 2 * minu);
            // Random.Range(0, 0) returns 0, so yp is always 0 and all vertical motion comes from
            // g.
            yp = Random.Range(0, 0) * (-1 + 2 * minu);
            yield return wait;
            StopCoroutine("StoneActive");
            yield return null;
        }
    }
}

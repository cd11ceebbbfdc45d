/*
 * Launched at the player's position, the bomb rises by up to pow while its collider and particle
 * shape grow toward rad over about 1.67 s. When it reaches full size, Dlt keeps the hit area for
 * wait seconds, turns it off, waits 1 s and returns the object to the pool. Touching an enemy or
 * the crate first spawns Blazer in its place and releases the bomb at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//円の直径を求める
public class bomb : MonoBehaviour
{
    private ParticleSystem slpl;
    CircleCollider2D cir;      //あたり判定
    float area;    //円の半径
    public float rad; //射程距離
    bool act;    //径を広げるか
    float tm;   //タイム
    float pp;   //X座標
    public float pow; //円の半径の最高点
    Vector3 vec;
    public float wait;//当たり判定を残す時間
    public GameObject Blazer;   //削除時発火させるオブジェクト
    private void Awake() {
        slpl = GetComponent<ParticleSystem>();
        cir = GetComponent<CircleCollider2D>();
    }

    void OnEnable()
    {
        // The start point is captured once, so the bomb does not follow the player after it
        // spawns.
        vec = als.plrt.position;
        act = false;
        cir.enabled = true;
        tm = 0f;
        pp = 0f;
        // The radius starts at 0.01; Update grows it to rad.
        area = 0.01f;
        cir.radius = area;
        ParticleSystem.ShapeModule shape = slpl.shape;
        shape.radius = area;
    }
    void Update()
    {
        transform.position = new Vector3(0f, pp, 0f) + vec;
        
        ParticleSystem.ShapeModule shape = slpl.shape;
        //円の大きさ
        tm += Time.deltaTime * 0.6f;
        area = Mathf.SmoothStep(0, rad, tm);
        cir.radius = area;
        shape.radius = area;
        // With pow 2, the bomb is 1 unit above its start at tm 0.5.
        pp = Mathf.SmoothStep(0, pow, tm);
        // Exact equality works because SmoothStep returns exactly rad once tm is clamped to 1. The
        // act flag keeps Dlt from starting on later frames.
        if(area == rad && !act ){
            act = true;
            StartCoroutine("Dlt");
        }
    }
    IEnumerator Dlt(){
        while(act){
            //当たり判定を残す
            yield return new WaitForSeconds(wait);
            act = false;
            cir.enabled = false;
            yield return new WaitForSeconds(1f);
            ObjectPool.instance.ReleaseGameObject(gameObject);
            StopCoroutine("Dlt");
            yield return null;
        }
    }
    void OnTriggerEnter2D(Collider2D c){
        // Besides enemies, a crate from the pool (named "boxs_0") also sets the bomb off.
        if(c.gameObject.tag=="enemy" || c.gameObject.name=="boxs_0"){
            ObjectPool.instance.GetGameObject(Blazer, transform.position, transform.rotation);
            // This stops the timed release, so the object is not released a second time after this
            // early release.
            StopCoroutine("Dlt");
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
}

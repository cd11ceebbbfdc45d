/*
 * Places three child effects, each with a ParticleSystem and a BoxCollider2D, on the corners of an
 * equilateral triangle whose side is rad plus als.skl_n[0]. It sizes each collider and particle
 * shape to that distance. After 0.3 s Update starts Dlt, which keeps the hits for 0.5 s, then
 * turns the colliders off, waits 1 s and returns the object to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//みどりのわくわくボール
//円の直径を求める
public class blaze_greed : MonoBehaviour
{
    [SerializeField]
    private GameObject[] slsl;
    [SerializeField]
    private ParticleSystem[] slpl;
    BoxCollider2D[] cir;      //あたり判定
    float area;    //円の半径
    public float rad; //射程距離
    bool act;    //径を広げるか
    float tm;   //タイム

    private void Awake() {
        // This replaces the serialized slpl array with components read from slsl, so slsl must
        // hold at least three entries.
        slpl = new ParticleSystem[3];
        cir = new BoxCollider2D[3];
        for(int i=0;i<3;i++){
            slpl[i] = slsl[i].GetComponent<ParticleSystem>();
            cir[i] = slsl[i].GetComponent<BoxCollider2D>();
        }
        // als.rngp is read only here, so a pooled instance keeps the range it had when first
        // created.
        rad = als.rngp;
    }

    void OnEnable()
    {
        act = false;
        for(int i=0;i<3;i++){
            cir[i].enabled = true;
        }
        // With d = rad + skl_n[0], the three points are (d/2, 0), (-d/2, 0) and (0, d·√3/2), which
        // puts every pair d apart. For d = 2 this gives (1, 0), (-1, 0) and (0, 1.73).
        slsl[0].transform.localPosition = new Vector3(( rad+als.skl_n[0] )/2, 0, 0);
        slsl[1].transform.localPosition = new Vector3(-( rad+als.skl_n[0] )/2, 0, 0);
        slsl[2].transform.localPosition = new Vector3(0, (Mathf.Sqrt(3) / 2) * ( rad+als.skl_n[0] ), 0);


        for(int i=0;i<3;i++){
            ParticleSystem.ShapeModule shape = slpl[i].shape;
            // The box is 2d long, the same span as the particle shape's radius d on each side of
            // the child's centre.
            cir[i].size = new Vector2(( rad+als.skl_n[0] ) * 2, 0.3f);
            shape.radius = rad+als.skl_n[0];
        }
        tm = 0f;
        area = 0f;
    }
    void Update()
    {
        tm += Time.deltaTime;
        if(tm>.3f){
            act = true;
            StartCoroutine("Dlt");
        }
    }
    //0.5秒とちょっと経ったら
    //当たり判定を削除
    //まだ広がっているので射程距離がのびる
    IEnumerator Dlt(){
        while(act){
            yield return new WaitForSeconds(0.5f);
            act = false;
            //あたり判定停止
            for(int i=0;i<3;i++){
                cir[i].enabled = false;
            }
            //プーリングに戻すまでの時間
            yield return new WaitForSeconds(1f);
            ObjectPool.instance.ReleaseGameObject(gameObject);
            StopCoroutine("Dlt");
            yield return null;
        }
    }
}

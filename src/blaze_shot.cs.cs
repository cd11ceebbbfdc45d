/*
 * Area attack that rises from the player's position while it grows. The start point is captured
 * once on enable. Each frame the object is placed above it by an offset easing from 0 to pow,
 * while the radius eases from 0 to rad. After full size it keeps the trigger on for 0.5 seconds
 * and returns to the pool a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スキル使うと出る範囲攻撃のスクリプト
/// </summary>
public class blaze_shot : MonoBehaviour
{
    //エフェクト
    ParticleSystem slpl;
    //即死エリア
    CircleCollider2D cir;
    //エフェクトの範囲
    float area;
    //最大エフェクト範囲
    public float rad;
    //最大になったらコルーチンはしる
    bool act;
    //大きくなることを過ぎるやつ（0〜1で数える）
    float tm;
    //上にへる感じ
    float pp;
    //ほんとだったらlad
    public float pow;
    //主人公のいまの場所をゲットする
    Vector3 vec;
    //0.5秒無敵
    WaitForSeconds wa;
    //1秒かけて見えなくする
    WaitForSeconds wa_2;

    private void Awake()
    {
        wa = new WaitForSeconds(0.5f);
        wa_2 = new WaitForSeconds(1.0f);

        //パーティクルにアクセス
        slpl = GetComponent<ParticleSystem>();

        cir = GetComponent<CircleCollider2D>();
    }

    private void OnEnable()
    {
        vec = als.plrt.position;

        act = false;
        cir.enabled = true;
        tm = 0;
        area = 0;
        pp = 0;

        cir.radius = area;

    }


    //時間をかけて発生した範囲にいたらお陀仏が来たらおとなしく消える
    private void Update()
    {

        // Uses the offset from the previous Update, so the first frame after enable sits exactly
        // on the captured position.
        transform.position = new Vector3(0, pp, 0) + vec;


        //データアクセス
        var shape = slpl.shape;

        //おおきさおかしくならないように連動
        shape.radius = area;
        cir.radius = area * 1.2f;


        //時間をかけて大きくする
        tm += Time.deltaTime * 3;
        pp = Mathf.SmoothStep(0, pow, tm);
        area = Mathf.SmoothStep(0, rad, tm);

        //大きくするのが終わったらけす
        if (area == rad && !act)
        {
            act = true;
            StartCoroutine("Dlt");
        }

    }

    //1秒したらオブジェクトプールに戻るだけ
    IEnumerator Dlt()
    {

        while (act)
        {

            //0.5キルだと当たり判定もきえちゃうから0.5秒後に切るぜ
            yield return wa;

            act = false;
            cir.enabled = false;

            //1秒後にプールに帰る
            yield return wa_2;

            ObjectPool.instance.ReleaseGameObject(gameObject);

            StopCoroutine("Dlt");

            yield return null;
        }



    }
}

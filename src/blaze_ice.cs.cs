/*
 * Same grow-then-vanish area attack as blaze, but slower, with a shorter active window. tm rises 2
 * per second, and the trigger stays on for 0.3 seconds after full size before turning off. The
 * object goes back to the pool 1 second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スキル使うと出る範囲攻撃のスクリプト
/// </summary>
public class blaze_ice : MonoBehaviour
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
    //大きくなることを過ぎるやつ
    float tm;
    //0.3秒無敵
    WaitForSeconds wa;
    //1秒かけて見えなくする
    WaitForSeconds wa_2;

    private void Awake()
    {
        wa = new WaitForSeconds(0.3f);
        wa_2 = new WaitForSeconds(1.0f);

        //パーティクルにアクセス
        slpl = GetComponent<ParticleSystem>();

        cir = GetComponent<CircleCollider2D>();
    }

    private void OnEnable()
    {
        act = false;
        cir.enabled = true;
        tm = 0;
        area = 0;

        //最大の大きさの計算
        rad = als.rngp + als.skl_n[0];
        cir.radius = area;
    }


    //時間をかけて発生した範囲にいたらお陀仏が来たらおとなしく消える
    private void Update()
    {

        //データアクセス
        var shape = slpl.shape;

        //おおきさおかしくならないように連動
        shape.radius = area;
        // Set from the previous frame's area, because area is updated below. The hit circle lags
        // one frame and is always 20% wider than the particle shape.
        cir.radius = area * 1.2f;

        //時間をかけて大きくする
        tm += Time.deltaTime * 2;
        // With tm rising 2 per second, full size comes after 0.5 seconds. For example, at 0.25 s
        // tm is 0.5, and SmoothStep gives half of rad.
        area = Mathf.SmoothStep(0, rad, tm);

        //大きくするのが終わったらけす
        if (Mathf.Approximately(area, rad) && !act)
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

            //0.3キルだと当たり判定もきえちゃうから0.3秒後に切るぜ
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

/*
 * Moves the object up and down between ly and hy above the position it had when enabled, easing in
 * and out at each end. ReStart waits for the end of the frame to capture that base, then sets act
 * so Update calls Move each frame; Move ping-pongs the eased value p between 1 and 0 and turns it
 * into a y offset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class hieldls_sg : MonoBehaviour
{
    float xposi;
    float yposi;
    public float hy;
    public float ly;
    Vector3 velocity = Vector3.zero;
    bool act;
    [SerializeField]
    [Range (0f, 1f)]
    public float p; //アニメーションの進捗状況、0(0%) ～1(100%)で表現

    float ma;
    float mi;

    //Time
    float tm;

    public float speed;

    //Vector3
    Vector3 vec;
    Vector3 p0;
    Vector3 p1;
    Vector2 rep;

    public float sub;
    public float min;


    void OnEnable()
    {
	//scスタート
        act = false;
        StartCoroutine("ReStart");
    }


    IEnumerator ReStart()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            //最初の座標取得
            vec = transform.position;
            mi = 1;
            ma = 0;
            tm = 0;
            rep = new Vector2(transform. position.x, transform. position.y);

            // 移動開始地点を初期座標に更新
            p0 = new Vector2(0, ly) + rep;
            // 移動終了地点を初期座標に更新
            p1 = new Vector2(0, hy) + rep;
            act = true;
            StopCoroutine("ReStart");
        }
    }

    void Update()
    {
 	if (act) { 
	 Move();
	}
    }


    void Move()
    {
        // SmoothStep clamps its input, so once tm + sub reaches 1, p equals ma exactly and a
        // branch below reverses direction. sub shifts only the first leg and is cleared at the
        // first end. With speed 0.5, each leg takes 2 seconds.
        p = Mathf.SmoothStep(mi, ma, tm + sub);
        if (p == 0)
        {
            sub = 0;
            mi = 0;
            ma = 1;
            tm = 0;
        }
        else if (p == 1)
        {
            sub = 0;
            mi = 1;
            ma = 0;
            tm = 0;
        }
        tm += Time.deltaTime * speed;
        //tに応じた移動座標を計算する
        xposi = Mathf.Lerp(0, 0, p);
        yposi = Mathf.Lerp(ly, hy, p);

        transform.position = new Vector3(xposi * min, yposi, 5) + vec;
    }

}

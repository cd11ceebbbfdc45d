/*
 * Runs on real time, so it still plays while Time.timeScale is 0. It steps its own particle system
 * by hand and, once area reaches rad after 1 real second, turns the collider off. It then waits 1
 * real second and returns the object to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class manpukublz : MonoBehaviour
{
    CircleCollider2D cir;      //あたり判定
    float area;    //円の半径
    public float rad; //射程距離
    bool act;    //径を広げるか
    float tm;   //タイム
    ParticleSystem prs;
    private void Awake() {
        cir = GetComponent<CircleCollider2D>();
        prs = GetComponent<ParticleSystem>();
    }

    void OnEnable()
    {
        act = false;
        cir.enabled = true;
        tm = 0f;
        area = 0f;
    }
    void Update()
    {
        // This advances the particles from their current state by the real frame time, children
        // included, without restarting them.
        prs.Simulate(Time.unscaledDeltaTime, true, false); 
        tm += Time.unscaledDeltaTime;
        area = Mathf.SmoothStep(0, rad, tm);
        // With the act flag set here, only one Dlt runs per activation.
        if(Mathf.Approximately(area, rad) && !act ){
            act = true;
            StartCoroutine("Dlt");
        }
    }
    IEnumerator Dlt(){
        while(act){
            act = false;
            cir.enabled = false;
            // A realtime wait, so the release still happens while the game is paused.
            yield return new WaitForSecondsRealtime(1f);
            ObjectPool.instance.ReleaseGameObject(gameObject);
            StopCoroutine("Dlt");
        }
    }
}

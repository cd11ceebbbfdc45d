/*
 * Keeps a circle collider on for about 1.5 s after spawning and then returns the object to the
 * pool. The area value only marks the start and is never applied to the collider. Once area
 * reaches rad (tm of at least 1), Dlt waits 0.5 s, turns the collider off, waits 1 s more and
 * releases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bullet_counter : MonoBehaviour
{
    CircleCollider2D cir;
    float area;
    public float rad;
    bool act;
    float tm;

    WaitForSeconds wa;
    WaitForSeconds wa_2;

    private void Awake() {
        // These waits are created once and reused by each run of Dlt.
        wa = new WaitForSeconds(.5f);
        wa_2 = new WaitForSeconds(1f);
        cir = GetComponent<CircleCollider2D>();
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
        tm += Time.deltaTime;
        area = Mathf.SmoothStep(0, rad, tm);
        if(Mathf.Approximately(area, rad) && !act ){
            act = true;
            StartCoroutine("Dlt");
        }
    }
    IEnumerator Dlt(){
        while(true){
            yield return wa;
            act = false;
            cir.enabled = false;
            yield return wa_2;
            ObjectPool.instance.ReleaseGameObject(gameObject);
            StopCoroutine("Dlt");
            yield return null;
        }
    }
}

/*
 * On the player's first touch, it switches the rmap object off and back on to reset it and stops
 * the background music source.
 */
using UnityEngine;
using UnityEngine.UI;

public class bossap : MonoBehaviour
{
    private bool once;//最初に触ったらだけ
    void OnTriggerEnter2D(Collider2D c){
        //プレイヤーが触れたとき
        if(c.gameObject.tag=="player"&&!once){
            //マップリセット
            GameObject mm=GameObject.FindGameObjectWithTag("rmap");
            mm.SetActive(false);
            mm.SetActive(true);
            GameObject.FindGameObjectWithTag("bgmmanager").GetComponent<AudioSource>().Stop();
            once = true;
        }
    }
}

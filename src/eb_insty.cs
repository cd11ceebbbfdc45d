/*
 * One frame after being enabled, it spawns the enemy prefab edb.ene[actn].prf at its own position.
 * actn is set through Generated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class eb_insty : MonoBehaviour
{
    enemyDataBase edb;
    public int actn;
    private void Awake() {
        edb = GameObject.FindGameObjectWithTag("system").GetComponent<enemyDataBase>();
    }
    void OnEnable()
    {
        StartCoroutine("GEn");
    }
    public void Generated(int enemynum){
        //雑魚遁走用
        actn = enemynum;
    }
    IEnumerator GEn(){
        while(true){
            // Because of this wait, a Generated call made in the same frame as enabling still
            // decides which enemy spawns.
            yield return null;
            ObjectPool.instance.GetGameObject(edb.ene[actn].prf, transform.position, transform.rotation);
            StopCoroutine("GEn");
        }
    }
}

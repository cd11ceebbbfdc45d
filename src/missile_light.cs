/*
 * Shows a shrinking warning beam that holds its place relative to the camera, then after 0.7 s
 * spawns msl 0.96 below it and returns itself to the pool.
 */
using UnityEngine;
using System.Collections;

public class missile_light : MonoBehaviour {

    float xp;
    float xposi;
    float yp;
    float tm;
    
    [SerializeField]
    GameObject msl;

    void OnEnable () {
        tm = 0;
        yp = Camera.main.transform.position.y - transform.position.y;
        xposi = Camera.main.transform.position.x - transform.position.x;
        StartCoroutine("Breaker");
    }

	// Update is called once per frame
	void Update () {
        tm += Time.deltaTime * 3;
        // SmoothStep clamps t: the width stays 1 until tm reaches 0.3 (0.1 s) and hits 0 at tm
        // 1.3, about 0.43 s.
        xp = Mathf.SmoothStep(1,0,tm-0.3f);
        transform.localScale = new Vector3(xp,3.0f,1);
        transform.position = Camera.main.transform.position - new Vector3(xposi, yp-0.96f, -10);
	}

    IEnumerator Breaker()
    {
        yield return new WaitForSeconds(0.7f);
        ObjectPool.instance.GetGameObject(msl, transform.position + new Vector3(0,-0.96f,0), transform.rotation);
        ObjectPool.instance.ReleaseGameObject(this.gameObject);
    }
}

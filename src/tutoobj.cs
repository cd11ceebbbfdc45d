/*
 * Works as a tutorial trigger. Awake caches the sprite's colour and the tutorial component on the
 * object tagged "system". The first "soul"-tagged collider to enter after each enable spawns part
 * from ObjectPool, shows lgt and calls tl.uiact with nou and stoper. act blocks repeats until
 * OnEnable clears it.
 */
using UnityEngine;
using System.Collections;

public class tutoobj : MonoBehaviour {

    private tutorial tl;
    private bool act;

    public int nou;
    public GameObject part;
    public GameObject lgt;

    private SpriteRenderer spr;

    private Vector4 col;

    public bool stoper;

    void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        col = spr.color;

        tl = GameObject.FindGameObjectWithTag("system").GetComponent<tutorial>();
    }

    void OnEnable()
    {

        act = false;
        lgt.SetActive(false);

    }

    void OnDisable()
    {
        StopCoroutine("loop");
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.gameObject.tag == "soul" && act == false){
            act = true;
            ObjectPool.instance.GetGameObject(part, transform.position, transform.rotation);
            lgt.SetActive(true);
            tl.uiact(nou,stoper);
        }
    }

    IEnumerator timer()
    {
        yield return new WaitForSeconds(5f);
        lgt.SetActive(false);
        yield return null;
    }

    IEnumerator loop()
    {
        var wait = new WaitForSeconds(0.05f);
        while (true)
        {
            // Alternates every 0.05 s between the original colour (i = 0) and one raised by 0.1
            // per channel (i = 1), with alpha fixed at 1.
            for (int i = 0; i < 2; i++)
            {
	            float xx = i % 2.0f;
                float dd = xx * 0.1f;
                spr.color = new Vector4(col.x + dd, col.y + dd, col.z + dd, 1);
                yield return wait;
            }

        }
    }
}

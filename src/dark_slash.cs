/*
 * Plays a pooled slash: ten wind-up frames 0.05 s apart, then six strike frames 0.03 s apart, then
 * returns itself to ObjectPool. The collider is switched off on each enable, so it cannot hit
 * before the strike.
 */
using UnityEngine;
using System.Collections;

public class dark_slash : MonoBehaviour {
    SpriteRenderer spr;
    public Sprite[] sss;
    BoxCollider2D bx;
    float tm;
    
    void Awake() {
        spr =GetComponent<SpriteRenderer>();
        bx =GetComponent<BoxCollider2D>();
    }
    void OnEnable() {
        bx.enabled=false;
        StartCoroutine("Looper");
    }
    void OnDisable() {
        StopCoroutine("Looper");
    }
	IEnumerator Looper () {
        while (true) {
            for (int i=0;i<10;i++) {
                spr.sprite = sss[i];
                yield return new WaitForSeconds(0.05f);
                
            }
            for (int i=0;i<6;i++) {
                spr.sprite =sss[i+10];
                // Only the first two strike frames, about 0.06 s, can register hits; sss needs
                // sixteen sprites.
                if (i <= 1) {
                    bx.enabled =true;
                }else {
                    bx.enabled =false;
                }

                yield return new WaitForSeconds(0.03f);
            }
            ObjectPool.instance.ReleaseGameObject(gameObject);
            yield return null;
        }
	}
    
}

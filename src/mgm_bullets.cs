/*
 * Moves right at speed·0.16 units per second and, on touching the soul or player, spawns guard and
 * returns to the pool. A top piece also runs fire once when enabled. fire drops 3 to 5 blt[0]
 * behind itself at 0.08 s intervals, then one blt[1] behind the last of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mgm_bullets : MonoBehaviour   
{
    public float speed;
    public GameObject guard;
    public GameObject[] blt;
    public bool top;
    void OnEnable()
    {
        if(top){
        StartCoroutine("fire");
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(speed * Time.deltaTime * .16f, 0);
    }
    void OnTriggerEnter2D(Collider2D c){
        if(c.gameObject.tag == "soul" || c.gameObject.tag == "player" ){
            ObjectPool.instance.GetGameObject(guard, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
    IEnumerator fire(){
        while(true){
            //中身
            int rand = Random.Range(3,6);
            for(int i=0;i<rand;i++){
                // Each piece goes 0.16 further left of the current position. With rand 3 the
                // offsets are -0.16, -0.32 and -0.48, and blt[1] then lands at -0.64.
                ObjectPool.instance.GetGameObject(blt[0], new Vector3(transform.position.x + (-.16f * (1 + i)), transform.position.y), transform.rotation);
                yield return new WaitForSeconds(.08f);
            }
            ObjectPool.instance.GetGameObject(blt[1], new Vector3(transform.position.x + (-.16f * (1 + rand)), transform.position.y), transform.rotation);
            yield return null;
            // This ends the coroutine after one volley, so the loop never repeats.
            StopCoroutine("fire");
        }
    }
}

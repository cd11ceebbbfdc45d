/*
 * When it touches the soul, an attack or the player, it spawns del at its position and returns
 * itself to the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class hako_bullet : MonoBehaviour
{
    Rigidbody2D rgd;
    [SerializeField]
    private GameObject del;

    private void Awake() {
        rgd = GetComponent<Rigidbody2D>();
    }
    void OnTriggerEnter2D(Collider2D c){
        if(c.gameObject.tag == "soul"||c.gameObject.tag == "atk"||c.gameObject.tag == "player"){
            ObjectPool.instance.GetGameObject(del, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
    
}

/*
 * Flies in a straight line at speed units per second toward where the player was when it spawned.
 * When it touches the soul, the player or an attack, it spawns guard and returns to the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class bullets : MonoBehaviour
{
    public float speed;
    Vector3 playerPos;  //player's pos
    Vector3 direction;  //direction
    public GameObject guard;
    void OnEnable()
    {
        playerPos = als.plrt.position;  //gets player's position
        // If the bullet spawns exactly on the player, this vector is zero, normalizing leaves it
        // zero, and the bullet stays put.
        direction = playerPos - transform.position; //get the direction to go
    }
    void Update()
    {
        direction = direction.normalized;
        transform.position += direction * speed * Time.deltaTime;   //move
    }

    void OnTriggerEnter2D(Collider2D c){
        if(c.gameObject.tag == "soul"||c.gameObject.tag == "player" || c.gameObject.tag == "atk"){
            ObjectPool.instance.GetGameObject(guard, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
}

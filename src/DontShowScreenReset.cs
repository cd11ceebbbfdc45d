/*
 * Moves the sprite down at speed units per second; once no camera sees it, it jumps up by
 * spriteCount sprite heights so the tiles can loop.
 */
using UnityEngine;

public class DontShowScreenReset : MonoBehaviour{
    
    Vector3 spriteSize;
    
    [Range(0, 10)]
    public float speed = 10;
    public int spriteCount = 3;
    
	void Start (){
        spriteSize = GetComponent<SpriteRenderer>().bounds.size;
	}
    
	void Update (){
        transform.position += Vector3.down * speed * Time.deltaTime;
    }

    void OnBecameInvisible() {
        var sy = GetComponent<SpriteRenderer>().bounds.size.y;
        // Subtracting down moves it up: a sprite 2 units tall with spriteCount 3 is lifted 6
        // units.
        transform.position -= Vector3.down * sy * spriteCount;
    }
}

/*
 * Each frame, recomputes screenRect from the camera tagged MainCamera that was found on enable,
 * and moves the sprite down at speed. When no camera sees the sprite, it drops a further two
 * sprite heights.
 */
using UnityEngine;

public class moonscreenManager : MonoBehaviour{
    
    Vector3 spriteSize;
    
    [Range(0, 10)]
    public float speed = 10;
    public int spriteCount = 3;

    public Camera cam;
    public Rect screenRect;

	void OnEnable () {
        spriteSize = GetComponent<SpriteRenderer>().bounds.size;
        // An object tagged "MainCamera" must exist when this is enabled, or the lookup throws.
        cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        
	}
	
	void Update () {
        // Viewport corners 10 units deep give the world bounds at that distance, stored in the
        // public screenRect every frame.
        Vector3 layerScreenMin = cam.ViewportToWorldPoint(Vector3.zero + Vector3.forward * 10);
        Vector3 layerScreenMax = cam.ViewportToWorldPoint(new Vector3(1, 1, 0) + Vector3.forward * 10);
        screenRect.x = layerScreenMin.x;
        screenRect.y = layerScreenMin.y;
        screenRect.width  = (layerScreenMax - layerScreenMin).x;
        screenRect.height = (layerScreenMax - layerScreenMin).y;

        transform.position += Vector3.down * speed * Time.deltaTime;
    }

    void OnBecameInvisible() {
        var sy = GetComponent<SpriteRenderer>().bounds.size.y;
        // Adding down moves it lower still: a sprite 3 units tall drops 6 units.
        transform.position += Vector3.down * sy * 2;
    }
}

/*
 * Moves a background vertically in step with the player, scaled by speed, from the anchor set at
 * the last reset; once it rises half its height above the screen top, it is hidden and moved below
 * the screen bottom.
 */
using UnityEngine;

public class back_scroller : MonoBehaviour {

	public Transform ply;
	public float speed;
	private Vector3 posi;
	private Vector3 posi2;
	public float respawn;
	public float despawn;
	private SpriteRenderer spr;
	private float size;
	public float def;
	public float sho;

	void Start () {
		size = GetComponent<SpriteRenderer>().bounds.size.y / 2.0f;
		posi = new Vector3(0f,0f,0f);
		spr = GetComponent<SpriteRenderer>();
	}
	
	void LateUpdate () {
		var screenBounds = Camera.main.ViewportToWorldPoint(new Vector2(0.5f,1f));

		if(transform.position.y > screenBounds.y + size){
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0f,5f)) + new Vector3(0,-size,10);
			spr.enabled = false;
			sho = 0f;
			posi2 = ply.position;
			posi = transform.position;
		}else if(transform.position.y <= screenBounds.y + size){
			// With speed 0.5, a player move of 4 units since the reset shifts the sprite 2 units
			// from posi.
			transform.position = new Vector3(0,((ply.position.y - posi2.y) * speed + sho),5f) + posi;
			spr.enabled = true;
		}
	}
}

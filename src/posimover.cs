/*
 * Moves a background sprite against the player's vertical motion. Once the sprite rises past the
 * despawn fraction of the viewport, it jumps below the view, is hidden, records that spot as its
 * new base and takes a random sprite from the set for the current level.
 */
using System.Collections.Generic;
using UnityEngine;

public class posimover : MonoBehaviour {

	Vector3 posi;
	public float respawn;

	public Transform ply;
	public float speed;
	public float despawn;
	SpriteRenderer spr;
	public int nm;
	public List<sprC> sc = new List<sprC>();

	void Start(){
		posi = new Vector3(0,0,0);
		spr = GetComponent<SpriteRenderer>();
		nm = als.lvl;//different each stage
	}

	void LateUpdate(){
		Vector2 _des =(Camera.main.ViewportToWorldPoint(new Vector2(0.5f,despawn)));
		if(transform.position.y > _des.y){
			// Viewport y of -respawn places the sprite below the bottom edge. The extra 10 on z is
			// added to the camera-derived depth.
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,-respawn,5f)) + new Vector3(0,0,10);
			spr.enabled = false;
			posi = transform.position;
			SpriteSss();
		}else if(transform.position.y <= _des.y){
			// Offset is the player's height difference times speed, added to the stored base;
			// speed sets how fast the sprite trails the player.
			transform.position = new Vector3(0f,(ply.position.y - transform.position.y) * speed,5f) + posi;
			spr.enabled = true;
		}
	}
	void SpriteSss(){
		// Range with int bounds excludes the upper value, so any index of sss can be drawn. sc
		// needs an entry for every value of als.lvl.
		int _idx = UnityEngine.Random.Range(0,sc[nm].sss.Length);
		spr.sprite = sc[nm].sss[_idx];
	}

}

[System.Serializable]
public class sprC{
	public int stg;
	public Sprite[] sss;
	public sprC(int s){
		stg = s;
	}
}

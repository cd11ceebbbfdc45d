/*
 * Breakable object whose sprite and collider height come from one of the four ko entries for the
 * current level, at index als.lvl * 4 plus 0 to 3. A soul or atk hit spawns breaker slightly above
 * it and returns the object to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class kowaser_info{
	public int sizey;
	public Sprite ss;
	public kowaser_info(int i){sizey = i;}
}

public class kowaseru : MonoBehaviour {
	public List<kowaser_info> ko = new List<kowaser_info>();
	private SpriteRenderer spr;
	private BoxCollider2D bxd;
	[SerializeField]
	private Sprite[] sss;
	private int stgnum;
	[SerializeField]
	private GameObject breaker;

	void Awake(){
		bxd = GetComponent<BoxCollider2D> ();
		spr = GetComponent<SpriteRenderer> ();
	}
	void OnEnable(){
		stgnum = als.lvl;
		int ran = Random.Range (0, 4)+als.lvl*4;
		spr.sprite = ko [ran].ss;
		// sizey is in hundredths of a unit, and offsetting by half the height keeps the box bottom
		// at the pivot; for example, sizey 40 gives height 0.4 and offset 0.2.
		bxd.size = new Vector2 (0.2334538f, ko [ran].sizey * 0.01f);
		bxd.offset = new Vector2 (0, ko[ran].sizey*0.005f);
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.tag == "soul"||c.gameObject.tag == "atk") {
			ObjectPool.instance.GetGameObject (breaker, transform.position + new Vector3 (0, 0.16f, 0), transform.rotation);
			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}
}

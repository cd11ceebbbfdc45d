/*
 * Draws an item toward the object tagged player: Move, when called, orbits that target while
 * closing in on it, and staying in a trigger with the player returns the item to the pool unless
 * another is set.
 */
using UnityEngine;

public class itemin : MonoBehaviour {

	public GameObject point;

	public float angle;
	public float speed;
	bool act;

	public bool another;

	// Use this for initialization
	void Start () {
		point = GameObject.FindGameObjectWithTag ("player");
	}

	void OnEnable () {
		act = true;
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D (Collider2D c) {
		if (c.gameObject.tag == "itmcrl")
			act = true;
		if (!another && c.gameObject.tag == "player")
			ObjectPool.instance.ReleaseGameObject (this.gameObject);

	}

	public void Move () {
		transform.RotateAround (point.transform.position, Vector3.forward, angle * Time.deltaTime * 80);
		// Undoes the spin that RotateAround added, so the item keeps its facing while it orbits.
		transform.Rotate (-Vector3.forward,angle * Time.deltaTime * 80);
		transform.position = 
			Vector3.MoveTowards (transform.position,point.transform.position,(speed + als.grav) * Time.deltaTime);
	}

}

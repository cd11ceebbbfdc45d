/*
 * On the first player entry after each enable, calls RoomActiver with callnum and this transform.
 */
using UnityEngine;

public class room_activer : MonoBehaviour {

	private enemy_room erm;
	public int callnum;
	private bool act;

	// Use this for initialization
	void Awake () {
		erm = GameObject.FindGameObjectWithTag ("er").GetComponent<enemy_room> ();
	}

	void OnEnable(){
		act = false;
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.tag == "player" && !act) {
			act = true;
			erm.RoomActiver (callnum, gameObject.transform);
		}
	}
}

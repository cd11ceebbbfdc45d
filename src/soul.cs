/*
 * Component that checks objects staying in its 2D trigger for the "karmacircle" tag.
 */
using UnityEngine;

public class soul : MonoBehaviour {

	void OnTriggerStay2D(Collider2D c){
		if(c.gameObject.tag == "karmacircle"){
		}
	}
}

/*
 * Tells the player to eat, passing false, when a collider whose object has one of five exact names
 * enters this trigger.
 */
using UnityEngine;

public class soul_eat_ : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D c){
		if(c.gameObject.name == "boxs_0" || c.gameObject.name == "krmstn_katamari" || 
			c.gameObject.name == "bonus_" || c.gameObject.name == "kowa" || c.gameObject.name == "tubo"){
			als.plrm.Eating(false);
		}
	}
}

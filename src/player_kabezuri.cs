/*
 * Reports wall contact to the shared player object. While a "wall" trigger is touched, it raises
 * the player's wall value to this sensor's muki and sets the left or right flag chosen by doc;
 * leaving the trigger resets both.
 */
using UnityEngine;

public class player_kabezuri : MonoBehaviour {

	[SerializeField]
	int muki;
	[SerializeField]
	bool doc;

	void OnTriggerStay2D(Collider2D c){
		// Taking the value only when it is lower than muki lets the sensor with the larger muki
		// win when both touch a wall.
		if(c.gameObject.tag == "wall" && als.plrm.kabemuki < muki){
			als.plrm.kabemuki = muki;
			if(doc){
				als.plrm.migi = true;
			}else{
				als.plrm.hidari = true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D c){
		if(c.gameObject.tag == "wall"){
			als.plrm.kabemuki = 0;
			if(doc){
				als.plrm.migi = false;
			}else{
				als.plrm.hidari = false;
			}
		}
	}
}

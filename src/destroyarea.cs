/*
 * When a 2D collider leaves this trigger, its object goes back to the pool unless its tag or name
 * is on the exclusion list.
 */
using UnityEngine;

public class destroyarea : MonoBehaviour {

	void OnTriggerExit2D(Collider2D c){
		if(c.gameObject.tag != "player" && c.gameObject.tag != "soul" && c.gameObject.name != "togematu" && c.gameObject.name != "tama" && c.gameObject.name != "floor" && c.gameObject.name != "receiver" && c.gameObject.name != "burning" && c.gameObject.name != "ice_block(Clone)"){
            ObjectPool.instance.ReleaseGameObject(c.gameObject);
        }    
	}
}

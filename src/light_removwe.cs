/*
 * At start, removes the Light component when als.karui is 1; any other value leaves it in place.
 */
using UnityEngine;

public class light_removwe : MonoBehaviour {

	private Light lgt;

	// Use this for initialization
	void Start () {
		if(als.karui == 1){
			Destroy(GetComponent<Light>());
		}else if(als.karui == 0){

		}
	}
}

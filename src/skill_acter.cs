/*
 * Component whose per-frame update has an empty body.
 */
using UnityEngine;

public class skill_acter : MonoBehaviour {

	void Update(){
	}
}

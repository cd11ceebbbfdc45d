using UnityEngine;

public class op_mngr : MonoBehaviour {

	ObjectPool op;
	public int keys;

	void Awake () {
		// Caches the ObjectPool on this object. It is null if none is attached.
		op = GetComponent<ObjectPool>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Takes a pooled burning object on enable and keeps it 0.18 units ahead of this object each frame,
 * mirrored by the sign of localScale.x. Disabling returns it to the pool.
 */
using UnityEngine;

public class laz : MonoBehaviour {
	[SerializeField]
	private GameObject burning;
	private GameObject ge;
	private float muk;

	void OnEnable(){
		muk = transform.localScale.x;
		ge = ObjectPool.instance.GetGameObject (burning, transform.position + new Vector3 (0.18f * muk, 0), Quaternion.Euler (0, 0, 0));
		transform.rotation = Quaternion.Euler (0, 0, 0);
		ge.transform.localScale = new Vector3 (1f*muk, 1, 1);
	}

	void Update(){
		ge.transform.position = transform.position + new Vector3 (0.18f * muk, 0);
		ge.transform.localScale = new Vector3 (1f*muk, 1, 1);
	}
	void OnDisable(){
		ObjectPool.instance.ReleaseGameObject (ge);
	}
}

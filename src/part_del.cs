using UnityEngine;

public class part_del : MonoBehaviour {

	// Use this for initialization
	private ParticleSystem prs;
	void Awake () {
		prs=GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// A stopped effect goes back to the pool instead of being destroyed.
		if(prs.isStopped)
		{
			ObjectPool.instance.ReleaseGameObject(gameObject);
		}
	}
}

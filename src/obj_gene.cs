using UnityEngine;
using System.Collections;

public class obj_gene : MonoBehaviour {

	public GameObject mainback;
	public GameObject ply;
	public float gp;
	private float dist;
	bool ok;
	// Use this for initialization

	void Start(){
		ok=true;
		StartCoroutine ("Gene");
	}
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Gene()
	{
		while(true)
		{
			// Spawns one piece whenever the player's height passes into another 2.56 band (dist
			// keeps the band of the last spawn); ok blocks a second spawn until the next frame.
			if(Mathf.Floor(ply.transform.position.y/2.56f)!=dist&&ok)
			{

				for(int i=0;i<1;i++)
				{
					ObjectPool.instance.GetGameObject(mainback,this.transform.position, this.transform.rotation);
									dist=Mathf.Floor(ply.transform.position.y/2.56f);
									ok=false;
									yield return null;}

			}else{
					ok=true;
					yield return null;
				}
			}
	}

}

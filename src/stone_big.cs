/*
 * Pooled stone that bobs vertically and flickers while active. When a "soul" or "atk" object
 * enters it, it shakes the camera and spawns a death effect. It also drops 30–60 worth of pieces,
 * then returns itself to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stone_big : MonoBehaviour {

	SpriteRenderer spr;
	Vector4 defc;
	float timerk;
	public float haba,slow;
	public GameObject krmstn;
	public GameObject krmstn_big;
	public GameObject death;
	void Awake()
	{
		spr = GetComponent<SpriteRenderer>();
		defc = spr.color;
	}
	void OnEnable(){
		timerk = 0f;
		StartCoroutine("Looper");
	}

	void Update(){
		timerk += haba * Time.deltaTime;
		// Vertical speed follows sin(timerk) times slow times 80 per second. haba sets how fast
		// the bob cycles.
		transform.position += new Vector3(0f,Mathf.Sin(timerk*1) * slow * Time.deltaTime * 80f,0f);
	}

	void OnTriggerEnter2D(Collider2D c){
		if(c.gameObject.tag == ("soul") || c.gameObject.tag == ("atk")){
						StopCoroutine("Looper");
			// The int upper bound is exclusive, so the total is 30–60. Each big piece counts 5 and
			// the remainder comes as small ones, e.g. 47 gives 9 big and 2 small.
			int _num = UnityEngine.Random.Range(30,61);
			als.cs.ShakeStart();
			ObjectPool.instance.GetGameObject(death,transform.position,transform.rotation);
			for(int i=0;i<(_num/5);i++){
				ObjectPool.instance.GetGameObject(krmstn_big,transform.position,transform.rotation);			
			}
			for(int i=0;i<(_num%5);i++){
				ObjectPool.instance.GetGameObject(krmstn,transform.position,transform.rotation);
			}
			ObjectPool.instance.ReleaseGameObject(this.gameObject);
		}
	}

	IEnumerator Looper(){
		while(true){
			for(int i=0;i<2;i++){
			// i = 0 darkens the default color by 0.1 and i = 1 lightens it by 0.1, alternating
			// every 0.06 s.
			float shade = (-1 + 2*i)*0.1f;
				spr.color = new Vector4(shade,shade,shade,1f) + defc;
				yield return new WaitForSeconds(0.06f);
			}
		}
	}
}

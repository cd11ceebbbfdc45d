/*
 * Floats toward als.plrt until closer than limits, then backs away, with a sine bob on y whose
 * phase advances by haba per second. The ring and the two cann spin, and every two seconds a
 * pooled tma spawns at each of cann[0] and cann[1].
 */
using UnityEngine;
using System.Collections;
public class canon_float:MonoBehaviour{
	bool act=false;
	public float limits;
	public float speed;
	public float slow;
		Vector3 vec;
float pow;
	float timerk;
	public float haba;
	public Transform cir;
	public Transform[] cann;
	public GameObject tma;
	void Awake(){
	}
	void OnEnable(){
		act=false;
		StartCoroutine("Rootin");
	}
	void Update(){
		cir.Rotate(new Vector3(0,0,-360f)*Time.deltaTime);
		cann[0].Rotate(new Vector3(0,0,360f)*Time.deltaTime);
		cann[1].Rotate(new Vector3(0,0,360f)*Time.deltaTime);
		timerk+=haba*Time.deltaTime;
		Vector3 pos=als.plrt.position;
		Vector3 po=pos-transform.position;
		po=po.normalized;
		if(Vector3.Distance(als.plrt.position,transform.position)>limits){
transform.position+=po*speed*Time.deltaTime+new Vector3(0,Mathf.Sin(timerk*1)*slow*Time.deltaTime);
		}else{
			// Subtracting the whole step also reverses the bob, so the retreat mirrors the
			// approach.
			transform.position-=po*speed*Time.deltaTime+new Vector3(0,Mathf.Sin(timerk*1)*slow*Time.deltaTime);
		}
	}
	IEnumerator Rootin(){
		WaitForSeconds wait=new WaitForSeconds(1);
		for(;;){yield return wait;	
			for(int i=0;i<2;i++){
				ObjectPool.instance.GetGameObject(tma,cann[i].transform.position,transform.rotation);
			}yield return wait;	
		}
	}
}

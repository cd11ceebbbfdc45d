/*
 * Keeps hitomi within 0.16 units of centre toward als.plrt; once that transform is closer than ds,
 * fires a pooled tma from hitomi every two seconds.
 */
using UnityEngine;
using System.Collections;
public class canon:MonoBehaviour{
		public GameObject hitomi;
	public GameObject tma;
		float posi;
		int rand;
		Vector3 po;
		[SerializeField]float ds;
		bool act=false;
		void OnEnable(){
			act=false;
			// Clearing act lets firing start again the next time the target comes within ds.
			StopCoroutine("fire");
		}		void Update(){
			po=(Vector3.ClampMagnitude(als.plrt.position-transform.position,0.16f));
			hitomi.transform.position=po+transform.position;	
			if(Vector3.Distance(transform.position,als.plrt.position)<ds){if(!act){
					StartCoroutine("fire");
					act=true;
			}
			}
				
		}
		IEnumerator fire(){
			for(;;){yield return new WaitForSeconds(1);
				ObjectPool.instance.GetGameObject(tma,hitomi.transform.position,transform.rotation);
				yield return new WaitForSeconds(1);
			}
		}
}

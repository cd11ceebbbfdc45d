/*
 * Pushes this Rigidbody2D away from anything it hits whose tag matches ss or subss. Each hit sets
 * re, a unit direction toward the other object, and a strength pow. It then starts kb, which keeps
 * act on for two physics steps while FixedUpdate adds velocity opposite re, and then zeroes the
 * velocity.
 */
using UnityEngine;
using System.Collections;

public class _knockbackplayer : MonoBehaviour 
{
	public string ss, subss;
	public float knock;
	Vector2 posi;
	Vector2 re;
	float pow;
	Rigidbody2D rgd;
	bool act;
	public void knockerCollision(Collision2D c){
		if (c.gameObject.tag == (string.Empty + ss)) {
			// A knock of zero clamps to a zero vector, which stays zero after normalizing, so no
			// push is applied.
			re =  Vector3.ClampMagnitude((c.transform.position - transform.position)*100, knock);
			re = re.normalized;
			if (this.gameObject.name != "ochi") {
				pow = 1 + als.skl_n [7];
			} else {
				pow = 1f;        
			}
			StartCoroutine ("kb");
		}  
		if (c.gameObject.tag == (string.Empty + subss)) {
			re =  Vector3.ClampMagnitude((c.transform.position - transform.position)*100, knock);
			re = re.normalized;
			if (this.gameObject.name != "ochi") {
				pow = als.knkp + als.skl_n [7];
			} else {
				pow = 1f;        
			}
			StartCoroutine ("kb");
		}  
	}
	public void knockerTrigger(Collider2D c){
		if (c.gameObject.tag == (string.Empty + ss)) {
			re =  Vector3.ClampMagnitude((c.transform.position - transform.position)*100, knock);
			re = re.normalized;
			if (this.gameObject.name != "ochi") {
				pow = 1 + als.skl_n [7];
			} else {
				pow = 1f;        
			}
			StartCoroutine ("kb");
		}  
		if (c.gameObject.tag == (string.Empty + subss)) {
			re =  Vector3.ClampMagnitude((c.transform.position - transform.position)*100, knock);
			re = re.normalized;
			if (this.gameObject.name != "ochi") {
				pow = als.knkp + als.skl_n [7];
			} else {
				pow = 1f;        
			}
			StartCoroutine ("kb");
		}  
	}
	void Awake(){
		rgd = GetComponent<Rigidbody2D>();
	}
	void OnEnable(){
		act = false;
	}
	void FixedUpdate(){
		if (act) {
			// With a pow of 1 and a fixedDeltaTime of 0.02, each active step adds 16 units per
			// second away from the other object.
			rgd.velocity += (-re)*800*pow*Time.fixedDeltaTime;
		} else {
		}
	}
	IEnumerator kb(){
		while (true) {
			for(int i=0;i<1;i++){
				for (int j = 0; j < 2; j++) {
					act = true;
					yield return new WaitForFixedUpdate ();
				}
				rgd.velocity = Vector2.zero;
				act = false;
				// Stopping by name ends the while loop after one pass, and it also ends any other
				// kb still running.
				StopCoroutine ("kb");
				yield return null;
			}
		}
	}
}

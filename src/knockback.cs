/*
 * Pushes its rigidbody away from a trigger partner tagged ss or subss: the hit sets a direction
 * and a strength, and kb switches the push on for two physics steps before zeroing the velocity.
 */
using UnityEngine;
using System.Collections;

public class knockback : MonoBehaviour {

	public string ss, subss;
	public float knock;
	Vector2 posi,re;
	float pow;

	Rigidbody2D rgd;
	
	bool act;

	void Awake () {
		rgd = GetComponent<Rigidbody2D> ();
		knock *= 0.5f;
	}

	void OnEnable () {
		act = false;
	}

	void FixedUpdate () {

		// re points toward the hitter, so subtracting it pushes away; with pow 1 and a 0.02 s step
		// this adds 10 units/s per step.
		if (act)
			rgd.velocity += (-re * 500*pow* Time.fixedDeltaTime);
		else {
		}

	}

	void OnTriggerEnter2D (Collider2D c) {
	        
		//knockback-------------

		if (c.gameObject.tag == ""+ss) {
			re = Vector3.ClampMagnitude((c.transform.position - transform.position)*100,knock);
			re = re.normalized;
            // An object named ochi always gets strength 1.
            if (gameObject.name != "ochi")
                pow = 1 + als.skl_n[7];
            else
                pow = 1;
			StartCoroutine ("kb");
		}
		if (c.gameObject.tag == ""+subss) {
            re = Vector3.ClampMagnitude((c.transform.position - transform.position) * 100, knock);
            re = re.normalized;
            if (gameObject.name != "ochi")
                pow = als.knkp + als.skl_n[7];
            else
                pow = 1;
			StartCoroutine ("kb");
		}
	}

	IEnumerator kb () {

		while (true) {
			
			for (int i = 0; i < 1; i++) {

				for (int j = 0; j < 2; j++) {
					act = true;
					yield return new WaitForFixedUpdate ();
				}

				rgd.velocity = Vector2.zero;
				act = false;
                StopCoroutine("kb");
				yield return null;
			}

		}

	}
}

/*
 * Pooled blaze effect. Each physics step it pins itself to the "soul"-tagged object. It turns off
 * its collider once its particles have stopped, and it releases itself to the pool after one
 * second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tkl_blaze : MonoBehaviour {
	
	public Transform pls;
	WaitForSeconds wa;
	CircleCollider2D cir;
	Rigidbody2D rgd;
	ParticleSystem ps;

	void Awake(){
		// One cached wait is reused each time, so the timer allocates nothing per cycle.
		wa = new WaitForSeconds(1f);
		rgd = GetComponent<Rigidbody2D>();
		pls = GameObject.FindGameObjectWithTag("soul").transform;
		cir = GetComponent<CircleCollider2D>();
		ps = GetComponent<ParticleSystem>();
	}

	void OnEnable(){
		cir.enabled = true;
		// Starting by name lets OnDisable stop it by name; each enable restarts the one-second
		// count.
		StartCoroutine("Disabler");
	}

	void OnDisable(){
		StopCoroutine("Disabler"); 
	}

	void FixedUpdate(){
		rgd.position = pls.position;
	}

	void Update(){
		// Once the particles finish, the collider turns off, even before release.
		if(ps.isStopped){
			cir.enabled = false;
		}
	}
	IEnumerator Disabler(){
		while(true){
			yield return wa;
			ObjectPool.instance.ReleaseGameObject(this.gameObject);
			yield return null;
		}
	}
}

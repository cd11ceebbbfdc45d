/*
 * Enemy that falls under its own growing gravity and casts a short ray in the direction it faces.
 * When the ray strikes a box, it clings to that box's edge while the Looper coroutine plays a
 * cling animation and a flash. Looper then clears act and launches it away from the box at a
 * random speed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class awaman : MonoBehaviour {
	public Transform core;
	Rigidbody2D rgd;
	float tm;
	public bool act;
	float g;
	[SerializeField,Range(-3,0)] public float maxg;
	float pow;
	float ypow;
	public Sprite[] sss;
	SpriteRenderer spr;
	public LayerMask mask;

	[SerializeField] bool isEnable;
	RaycastHit2D isHit;
	public float hou;
	Vector4 col;
	BoxCollider2D ba;
	float xpc;
	bool kousin;

	/// <summary>
	/// Casts 0.158 units from core along hou. On a hit, hou turns to face away from the box and xpc
	/// becomes the box's near edge, e.g. a box to the right at x 4 with size 1 and offset 0 gives
	/// hou -1 and xpc 3.5.
	/// </summary>
	void hakokoushin () {
		isHit = Physics2D.Raycast (core.position, transform.right * hou, 0.158f, mask);
		if (isHit) {
				ba = isHit.collider.GetComponent<BoxCollider2D> ();
				
			if (ba.transform.position.x > transform.position.x) {
				hou = -1;
				xpc = isHit.collider.gameObject.transform.position.x - (ba.size.x / 2f) + ba.offset.x;
			} else {
				hou = 1;
				xpc = isHit.collider.gameObject.transform.position.x + (ba.size.x / 2f) + ba.offset.x;
			}


				act = true;
				transform.localScale = new Vector3 (hou, 1, 1);
			}
			
	}
	void Awake () {
		rgd = GetComponent<Rigidbody2D> ();
		spr = GetComponent<SpriteRenderer> ();
		col = spr.color;
	}
	// Use this for initialization
	void OnEnable () {
		transform.rotation = Quaternion.Euler (0, 0, 0);
		tm = 0;
		g = 0;
		kousin = false;
		act = false;
		StartCoroutine ("Looper");
		rgd.isKinematic = false;
	}
	void OnDisable () {
		rgd.isKinematic = true;
		StopCoroutine ("Looper");
	}

	void FixedUpdate () {
		if (!act) {
			rgd.position += new Vector2 (pow, g + ypow) * Time.fixedDeltaTime;
		} else {
			rgd.MovePosition (new Vector2 (rgd.position.x, -Time.fixedDeltaTime * 0.1f + rgd.position.y));
			rgd.position = new Vector2 (xpc, rgd.position.y);
		}
		if (kousin) {
			hakokoushin ();
		}
	}

	void Update () {
		
		if (!act) {
			// Downward speed grows by 1 per second and is capped at maxg, so with maxg -2 it stops
			// growing after two seconds.
			g -= Time.deltaTime * 1f;
			if (g <= maxg) {
				g = maxg;
			}
		} else {
			g = 0;
		}
	}

	IEnumerator Looper () {
		int cnt = 0;
		WaitForSeconds wait = new WaitForSeconds (0.08f);
		WaitForSeconds wait_2 = new WaitForSeconds (0.05f);

		for (;;) {
			if (!act) {
				for (int i = 0; i < 4; i++) {
					spr.sprite = sss [i];
					yield return wait;
					cnt++;
					// Wall checks begin only after the first 0.08 s frame, and again one frame
					// after each cling, since cnt is reset to 0 there.
					if (cnt >= 1) {
						kousin = true;

					} else {
						kousin = false;
					}
				}
			}  else {
				cnt = 0;
				for (int j = 0; j < 2; j++) {
					for (int i = 4; i < 8; i++) {
						spr.sprite = sss [i];
						yield return wait_2;
					}

				}
				yield return null;
				for (int j = 0; j < 4; j++) {
					for (int i = 4; i < 8; i++) {
						spr.sprite = sss [i];

						spr.color = new Vector4 (col.x + (i % 2) * 0.5f,  col.y + (i % 2) * 0.5f,  col.z + (i % 2) * 0.5f,1);
						yield return wait_2;
					}
				}
				act = false;
				spr.color = col;
				pow = UnityEngine.Random.Range (0.6f, 1f) * hou;
				ypow = UnityEngine.Random.Range (0.6f, 1f);
				yield return null;
			}
		}
		
	}
}

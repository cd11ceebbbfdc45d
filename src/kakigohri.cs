/*
 * Trap whose core drops on the first player entry: it plays a sound, enables the core's animation
 * and eases the core from local y 0.64 to -1.86. It then eases the core back up at 0.8 times the
 * speed. OnEnable resets the core, the wall and the state, so a pooled instance can fire again.
 */
using UnityEngine;

public class kakigohri : MonoBehaviour {

	private float tm;
	private float yposi;
	private spranim anim;
	private int act;
	public float speed;
	public GameObject core;
	public GameObject wall;
	private bool once;

	void Awake(){
		anim = core.GetComponent<spranim>();
	}
	void OnEnable(){
		once = false;
		tm = 0;
		act = 0;
		core.SetActive (true);
		wall.SetActive (true);
		anim.enabled = false;
		core.transform.localPosition = new Vector2(0, 0.64f);
	}

	void Update(){
		if (act == 1) {
			tm += speed*Time.deltaTime;
			yposi = Mathf.SmoothStep (0.64f, -1.86f, tm);
			core.transform.localPosition = new Vector2 (0, yposi);
			// SmoothStep clamps at 1, so the core rests at the bottom until tm reaches 2.
			if (tm >= 2) {
				act = 2;
				tm = 0;
			}
		} else if (act == 2) {
			tm += speed*Time.deltaTime * 0.8f;
			yposi = Mathf.SmoothStep (-1.86f, 0.64f, tm);
			core.transform.localPosition = new Vector2 (0, yposi);
		}
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.tag == "player" && !once) {
			act = 1;
			once = true;
			tm = 0;
			se_tarminal.setmnl.Sounds (3);
			anim.enabled = true;
		}
	}
}

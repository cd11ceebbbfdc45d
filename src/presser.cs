/*
 * Closing press trap. Enabling it resets both halves to ±0.43 local x. Once the player is no more
 * than 0.16 above this object, both halves slide to x 0, and the clip plays once when the left
 * half arrives.
 */
using UnityEngine;

public class presser : MonoBehaviour {

	GameObject ply;
	public GameObject lft;
	public GameObject rgt;
	float yv;
	AudioSource adsc;
	bool acter;
    public float spd = 600f;
	Vector3 rep = new Vector3(0.43f,0f);
	void Awake(){
		adsc = GetComponent<AudioSource>();
		ply = GameObject.FindGameObjectWithTag("player");
	}
	void OnEnable(){
		acter = false;
		lft.SetActive(true);
		rgt.SetActive(true);
		lft.transform.localPosition = -rep;
		rgt.transform.localPosition = rep;
	}

	void Update () {
		if(ply.transform.position.y - transform.position.y - 0.16f <= 0){
	        // Zero smooth time with max speed spd*deltaTime gives a fixed-rate slide. Both halves
	        // pass the same yv.
	        lft.transform.localPosition = new Vector3(Mathf.SmoothDamp(lft.transform.localPosition.x, 0, ref yv, 0f, spd * Time.deltaTime),0f,0f);
    	    rgt.transform.localPosition = new Vector3(Mathf.SmoothDamp(rgt.transform.localPosition.x, 0, ref yv, 0f, spd * Time.deltaTime),0f,0f);
		}
		if(acter == false){
			// The exact x == 0 test relies on SmoothDamp landing on the target. acter limits the
			// sound to once per enable.
			if(lft.transform.localPosition.x == 0){
				adsc.PlayOneShot(adsc.clip);
				acter = true;
			}
		}
	}
}

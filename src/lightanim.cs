/*
 * Pulses the hikari light between lmin and lmax while the sprite's alpha moves between 0.5 and 1,
 * reversing direction at each light bound.
 */
using UnityEngine;

public class lightanim : MonoBehaviour {

	public SpriteRenderer spr;
	public Light hikari;
	public int counter;
	public float waittime;
	private Light lig;
	public bool lightact;
	[SerializeField]
	[Range(0,8)]
	public float lmax;
	[Range(0,8)]
	[SerializeField]
	public float lmin;
	private float lp;
	private float ap;
	private float vel;
	private float avel;
	public bool act;

	void OnEnable () {
		// Each enable restarts at the dim end, so the first Update sets act to true whenever lmin
		// is below lmax.
		ap = 0.5f;
		lp = lmin;
		lig = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {

		// Values are applied before this frame's step, so what shows is one step behind.
		hikari.intensity = lp;
		spr.color = new Vector4(1f,1f,1f,ap);
		if(lp >= lmax){
			act = false;
		}else if(lp <= lmin){
			act = true;
		}
		
		if(act){
			// ap and lp each keep their own velocity (avel, vel).
			ap = Mathf.SmoothDamp(ap,1f,ref avel,waittime,0.1f,1f);
			lp = Mathf.SmoothDamp(lp,lmax,ref vel,waittime,1f,1f);
		}else if(!act){
			// Both SmoothDamp calls use a fixed time step of 1 per call, so the pulse speed
			// depends on frame rate.
			ap = Mathf.SmoothDamp(ap,0.5f,ref avel,waittime,0.1f,1f);
			lp = Mathf.SmoothDamp(lp,lmin,ref vel,waittime,1f,1f);
		}
	}
}

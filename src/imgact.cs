/*
 * Serializable helper whose Main, called repeatedly by its owner, pulses an Image's alpha between
 * amin and amax with SmoothDamp.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class imgact {

	public imgact(float max,float min, float wait,Image img){
		amax = max;
		amin = min;
		waittime = wait;
		spr = img;
	}

	public Image spr;
	[Range(0,1)]
	[SerializeField]
	public float amax;
	[Range(0,1)]
	[SerializeField]
	public float amin;
	public float waittime;
	public float lp;
	private float vel;
	public bool act;

	public void Main () {
		spr.color = new Vector4(1f,1f,1f,lp);
		// The direction flips only at a bound; between the bounds, act keeps its last value.
		if(lp >= amax){
			act = false;
		}else if(lp <= amin){
			act = true;
		}

		if(act){
			// The last argument is the time step, so each call advances one full second of damping
			// regardless of frame time; the alpha set above lags by one call.
			lp = Mathf.SmoothDamp(lp,amax,ref vel,waittime,1f,1f);
		}else if(!act){
			lp = Mathf.SmoothDamp(lp,amin,ref vel,waittime,1f,1f);
		}
	}
}

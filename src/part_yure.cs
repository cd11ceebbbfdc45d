/*
 * Drives one particle emitter whose alpha sways between two random levels. Activer eases p up and
 * down with SmoothStep and counts each return to zero. After a random 4 to 9 sways the emitter
 * stops, waits 10 seconds, jumps to a random x inside its screen column mynum and plays again. At
 * level 1 or below, alpha fades with distance; in end mode the parent part_yure_oya supplies dep;
 * otherwise the object deactivates itself.
 */
using UnityEngine;

public class part_yure : MonoBehaviour {
	public int mynum;
	ParticleSystem prs;
	public SortingLayer socs;
	float tm;
	float p;
	Renderer red;
	Vector4 col;
	float ma, mi;
	[SerializeField]
	float al,speed,defosize;
	[SerializeField]
	public float deflx;
	float lx;
	float minlx;
	int yurecun;
	int kitei;
	float acttm;
	public float dep;
	public bool endpart;
	// Use this for initialization
	void Awake () {
		endpart = false;
		red = GetComponent<Renderer> ();
		prs = GetComponent<ParticleSystem> ();
		socs = GetComponent<SortingLayer> ();
		ma = 1f;
		mi = 0;
		// szr makes larger particles live longer: szr 0.2 gives size defosize+0.2 and a lifetime
		// of 4 to 8 seconds.
		float szr = UnityEngine.Random.Range (0.1f, 0.3f);
		prs.startSize = szr + defosize;
		prs.startLifetime = UnityEngine.Random.Range (3f + szr * 5, 7f + szr * 5);
		minlx = UnityEngine.Random.Range (0.02f, 0.05f);
		// lx is minlx plus 0.02 to 0.05, so the top of the sway is above its bottom.
		lx = UnityEngine.Random.Range (0.02f, 0.050000004f)+minlx;
		prs.time = 10;
		kitei = UnityEngine.Random.Range (4, 10);
		speed = UnityEngine.Random.Range (0.3f, 1f);
		col = prs.startColor;
	}
	void Update () {
		Activer ();
	}



	void Activer(){
		if (endpart) {
			// In end mode the sway advances as in the normal branch below.
			p = Mathf.SmoothStep (mi, ma, tm);
			// SmoothStep clamps tm, so once tm passes 1, p equals ma exactly and the direction
			// flips; the first frame also counts as a return, since tm is 0 with mi 0.
			if (p == 0) {
				speed = UnityEngine.Random.Range (0.3f, 1f);
				mi = 0;
				ma = 1f;
				tm = 0;
				yurecun++;
			} else if (p == 1f) {
				speed = UnityEngine.Random.Range (0.3f, 1f);
				mi = 1f;
				ma = 0;
				tm = 0;
			}
			tm += Time.deltaTime * speed;
			if (yurecun >= kitei) {
				prs.Stop ();
				acttm += Time.deltaTime;
				if (acttm >= 10) {
					yurecun = 0;
					kitei = UnityEngine.Random.Range (4, 10);
					// Column mynum spans viewport x from 0.2*mynum+0.1 to 0.2*mynum+0.3; column 2
					// covers 0.5 to 0.7.
					var lef = Camera.main.ViewportToWorldPoint (new Vector3 (0.2f * mynum + 0.1f, 0));
					var rig = Camera.main.ViewportToWorldPoint (new Vector3 (0.2f * (mynum + 1) + 0.1f, 1));
					transform.position = new Vector3 (UnityEngine.Random.Range (lef.x, rig.x), transform.position.y, 10);
					prs.Play ();
					acttm = 0;
				}
			} else if (yurecun < kitei) {
				al = Mathf.Lerp (minlx, lx, p)*deflx;
			}
			// End mode scales alpha by dep/50 instead of by the distance fade.
			prs.startColor = new Vector4 (col.x, col.y, col.z, (al * (dep / 50f)));
		} else if (als.lvl <= 1) {
			p = Mathf.SmoothStep (mi, ma, tm);
			if (p == 0) {
				speed = UnityEngine.Random.Range (0.3f, 1f);
				mi = 0;
				ma = 1f;
				tm = 0;
				yurecun++;
			} else if (p == 1f) {
				speed = UnityEngine.Random.Range (0.3f, 1f);
				mi = 1f;
				ma = 0;
				tm = 0;
			}
			tm += Time.deltaTime * speed;
			if (yurecun >= kitei) {
				prs.Stop ();
				acttm += Time.deltaTime;
				if (acttm >= 10) {
					yurecun = 0;
					kitei = UnityEngine.Random.Range (4, 10);
					var lef = Camera.main.ViewportToWorldPoint (new Vector3 (0.2f * mynum + 0.1f, 0));
					var rig = Camera.main.ViewportToWorldPoint (new Vector3 (0.2f * (mynum + 1) + 0.1f, 1));
					transform.position = new Vector3 (UnityEngine.Random.Range (lef.x, rig.x), transform.position.y, 10);
					prs.Play ();
					acttm = 0;
				}
			} else if (yurecun < kitei) {
				al = Mathf.Lerp (minlx, lx, p)*deflx;
			}
			// Alpha fades from 1 at distance 0 toward 0 near 1399; at distance 699 dep is 0.5.
			dep = Mathf.SmoothStep(1f, 0, (als.dstc + 1) / 1400f);
			prs.startColor = new Vector4 (col.x, col.y, col.z, (al * dep));
		} else {
			gameObject.SetActive (false);
		}
	}
}

/*
 * Runs a repeating hazard cycle on a panel. It fades in the fp warning sprite, flashes the panel
 * colour and starts the blaze particles. It then plays a sound, enables the blazer collider
 * briefly and fades the warning out. OnEnable restores the panel colour and starts Reseter, which
 * clears the counters and launches blze_p. Update reads act and tm, which blze_p sets, to drive
 * the fp alpha ramps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class blaze_panel : MonoBehaviour {

	public SpriteRenderer fp;
	private SpriteRenderer paneler;

	public GameObject blazer;
	private ParticleSystem prs;
	private CircleCollider2D circ;

	public ParticleSystem bbl;

	private float tm;
	public float delay;
	public float wait;

	private int act;
	private float col;
	private Vector4 basecoler;

	private AudioSource ads;

	void Awake()
	{
		ads = GetComponent<AudioSource> ();
		paneler = GetComponent<SpriteRenderer> ();
		prs = blazer.GetComponent<ParticleSystem> ();
		circ = blazer.GetComponent<CircleCollider2D> ();
		basecoler = paneler.color;
	}

	void OnEnable()
	{
		paneler.color = basecoler;
		StartCoroutine ("Reseter");
	}
	IEnumerator Reseter()
	{
		while (true) {
			// Waits one end-of-frame before resetting, and then stops itself, so the loop body
			// runs a single time.
			yield return new WaitForEndOfFrame ();
			tm = 0;
			act = 0;
			col = 0;
			blazer.SetActive (true);
			blazer.transform.localPosition = Vector3.zero;
			fp.color = new Vector4 (1, 1, 1, 0);
			StartCoroutine ("blze_p");
			StopCoroutine ("Reseter");
		}
	}
	 void Update()
	{
		if (act == 0) {

		} else if (act == 1) {
			tm += 1 * Time.deltaTime;
			// SmoothStep clamps tm to 1, so the alpha reaches 0.8 after one second. Case 3
			// reverses this ramp.
			col = Mathf.SmoothStep (0, 0.8f, tm);
			fp.color = new Vector4 (1, 1, 1, col);
		} else if (act == 2) {

		} else if (act == 3) {
			tm += 1 * Time.deltaTime;
			col = Mathf.SmoothStep (0.8f, 0, tm);
			fp.color = new Vector4 (1, 1, 1, col);
		}
		if (prs.isStopped) {
		}
	}

	IEnumerator blze_p()
	{
		WaitForSeconds wa = new WaitForSeconds (1);
		WaitForSeconds wa_2 = new WaitForSeconds (0.035f);
		// wait + delay is applied once per enable. delay is zeroed later in the cycle, so a
		// re-enable waits only wait.
		yield return new WaitForSeconds (wait + delay);
		while (true) {

			wa = new WaitForSeconds (1);
			yield return wa;
			act = 1;
			bbl.Play ();
			tm = 0;
			yield return wa;
			wa = new WaitForSeconds (wait);
			for (int i=0; i<11; i++) {
				// i % 2f is 0 on even steps and 1 on odd steps, so the panel alternates between
				// the base colour and base plus 0.2 per channel. There are 11 steps of 0.035 s,
				// and i = 10 is even, so the flash ends on the base colour.
				paneler.color = new Vector4 (basecoler.x + 1f * (i % 2f * 0.2f), basecoler.y + 1f * (i % 2f * 0.2f), basecoler.z + 1f * (i % 2f * 0.2f), 1);
				if (i == 9) {
					prs.Play ();
					bbl.startSpeed = 0.2f;
				}
				yield return wa_2;
			}

			// wait*1/3f/2 equals wait/6. For example, wait 3 gives 0.5 s before the sound and 0.5
			// s after it.
			wa = new WaitForSeconds (wait*1/3f / 2);
			yield return wa;
			ads.PlayOneShot (ads.clip);
			yield return wa;

			circ.enabled = true;
			act = 3;
			tm = 0;
			delay = 0;
			// The collider stays active for wait/3 seconds, and another wait/3 passes before the
			// next cycle.
			wa = new WaitForSeconds (wait*1/3f);
			yield return wa;
			circ.enabled = false;

			yield return wa;
		}
	}
}

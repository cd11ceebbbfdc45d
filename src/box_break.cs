/*
 * Plays a pooled box-breaking animation. On enable it randomizes the sound pitch, spawns a random
 * number of bxp pieces from the pool and starts Looper. Looper steps through the sss frames every
 * wait seconds. Update returns the object to the pool once the bbl particle system has stopped.
 */
using UnityEngine;
using System.Collections;

public class box_break : MonoBehaviour {

	[SerializeField] private Sprite[] sss;

	private SpriteRenderer spr;
	private int rand;

	[SerializeField]
	private GameObject bbl;

	private ParticleSystem prs;

	public float wait;

	public GameObject bxp;

	private CircleCollider2D crc;
	private AudioSource adsc;

	private WaitForSeconds wa;

	[SerializeField]
	private bool boser;

	void Awake()
	{
		wa = new WaitForSeconds (wait);
		adsc = GetComponent<AudioSource> ();
		crc = GetComponent<CircleCollider2D> ();
		spr = GetComponent<SpriteRenderer> ();
		prs = bbl.GetComponent<ParticleSystem> ();
	}
	void OnEnable()
	{
		adsc.pitch = Random.Range (0.8f, 1.2f);
		StartCoroutine ("Looper");
		for (int a = 0; a < Random.Range (4, 8); a++)
			ObjectPool.instance.GetGameObject (bxp, transform.position, transform.rotation);
		if (boser)
			crc.enabled = false;
	}
	void Update()
	{
		if (prs.isStopped) {
			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}

	IEnumerator Looper()
	{
		while (true) {
			prs.Play ();
			// The integer Random.Range(0, 4) gives 0 to 3, so the box turns by 0, 90, 180 or 270
			// degrees. bbl is reset to rotation 0 so its particles are not turned with it.
			transform.rotation = Quaternion.Euler (0, 0, Random.Range (0, 4) * 90);
			bbl.transform.rotation = Quaternion.Euler (0, 0, 0);
			for (int i = 0; i < sss.Length; i++) {
				// When als.sk_act[16] is set, the third frame rolls 0 to 99, and a value above 80
				// (19 in 100) enables the collider.
				if (als.sk_act [16])
					if (i == 2) {
						rand= Random.Range (0, 100);
						if (rand > 80) {
							crc.enabled = true;
						}
					}
				spr.sprite = sss [i];
				yield return wa;
			}
			spr.sprite = null;
			yield return null;
			StopCoroutine ("Looper");

			yield return null;
		}
	}
}

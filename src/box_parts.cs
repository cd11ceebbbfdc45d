/*
 * Moves a pooled debris piece with a decaying random push plus a constant downward drift g. After
 * one second it blinks the piece and releases it to the pool.
 */
using UnityEngine;
using System.Collections;

public class box_parts : MonoBehaviour {

	public Sprite[] sss;
	private SpriteRenderer spr;

	private float xp;
	private float yp;
	private int minu;
	private Vector3 pow;
	[SerializeField] [Range (0, 1)]public float g;

	private WaitForSeconds wa;
	private WaitForSeconds wa_2;

	void Awake()
	{
		wa = new WaitForSeconds (0.03f);
		wa_2 = new WaitForSeconds (1);
		spr = GetComponent<SpriteRenderer> ();
	}
	void OnEnable()
	{
		// minu picks the direction. minu 1 gives xp of 2 to 3 and yp of 0. minu 0 gives xp of -2
		// to -3 and yp of 0 to -3.
		minu = Random.Range (0, 2);
		xp = Random.Range (2, 4) * (-1 + 2 * minu);
		yp = Random.Range (0, 4) * (-1 + 1 * minu);
		spr.sprite = sss[Random.Range(0,sss.Length)];

		StartCoroutine ("StoneActive");
		spr.color = new Vector4 (spr.color.r, spr.color.g, spr.color.b, 1);
	}
	// Update is called once per frame
	void Update () {
		if (Time.timeScale > 0) {
			// The push shrinks by 6% each frame while time is not paused, so the piece coasts to
			// rest under g alone.
			xp *= 0.94f;
			yp *= 0.94f;
			pow = new Vector2 (xp, yp);

			transform.position += pow * Time.deltaTime + new Vector3 (0, -g) * Time.deltaTime;
		}
	}

	IEnumerator StoneActive()
	{
		while (true) {
			yield return wa_2;
			for (int i = 0; i < 13; i++) {
				// i % 2 alternates the alpha between 0 and 1 over 13 steps of 0.03 s. The last
				// step, i = 12, leaves the piece invisible before release.
				spr.color = new Vector4 (spr.color.r, spr.color.g, spr.color.b, i % 2);
				yield return wa;
			}
			ObjectPool.instance.ReleaseGameObject (gameObject);
			yield return null;
		}
	}
}

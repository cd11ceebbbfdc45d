/*
 * Handles a pooled particle burst that runs on unscaled time. Update advances the particle system
 * manually so it still plays while Time.timeScale is 0. StoneActive releases the object after one
 * real-time second.
 */
using UnityEngine;
using System.Collections;

public class eat_parts : MonoBehaviour {

	public Sprite[] sss;

	private SpriteRenderer spr;

	private float xp;
	private float yp;
	private int minu;
	private Vector3 pow;

	[SerializeField][Range(0,1)]public float g;

	private float p;
	private float tm;

	private ParticleSystem prs;

	[SerializeField]
	private Sprite[] brks;

	void Awake()
	{
		prs = GetComponent<ParticleSystem> ();
		spr = GetComponent<SpriteRenderer> ();
	}
	void OnEnable()
	{
		tm = 0;
		minu = UnityEngine.Random.Range(0, 2);
		xp = UnityEngine.Random.Range(2, 4) * (-1 + 2 * minu);
		yp = UnityEngine.Random.Range(2, 4) * (-1 + 1 * minu);

		StartCoroutine("StoneActive");
	}
	// Update is called once per frame
	void Update () {
		// Passes true for children and false for restart, so each call continues the simulation
		// from its current state.
		prs.Simulate (Time.unscaledDeltaTime, true, false);
		tm += Time.unscaledDeltaTime;
	}

	IEnumerator StoneActive()
	{
		while (true) {
			yield return new WaitForSecondsRealtime (1);
			ObjectPool.instance.ReleaseGameObject (gameObject);
			yield break;
		}
	}
}

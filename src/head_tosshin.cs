/*
 * Drives a pooled enemy that twice slides sideways to the player's x, then flashes and rises by
 * pow. Looper sets the targets and the ptn mode. Update eases px or py toward the target, and
 * FixedUpdate writes the result into the rigidbody; mode 0 leaves the rigidbody alone.
 */
using UnityEngine;
using System.Collections;

public class head_tosshin : MonoBehaviour {

	private SpriteRenderer spr;
	[SerializeField]
	private Sprite[] sss;

	private Rigidbody2D rgd;

	private float tm;
	private float tagex;
	private float tagey;

	[SerializeField]
	private float pow;

	private float px;
	private float py;

	private Vector4 col;

	private int ptn;

	private void Awake()
	{
		spr = GetComponent<SpriteRenderer> ();

		rgd = GetComponent<Rigidbody2D> ();

		col = spr.color;
		
		tm = 0;
		tagex = 0;
	}

	private void OnEnable()
	{
		tm = 0;
		tagex = 0;

		spr.color = col;

		StartCoroutine ("Looper");
	}

	private void OnDisable()
	{
		StopCoroutine ("Looper");
	}

	private void Update()
	{
		switch (ptn) {
		case 0:
			break;
		case 1:
			tm += Time.deltaTime;

			// With t set to four frames' time, or eight for y, each frame covers a fraction of the
			// gap, so the motion slows as it nears the target.
			px = Mathf.SmoothStep (rgd.position.x, tagex, Time.deltaTime * 4);
			break;
		case 2:
			tm += Time.deltaTime;

			py = Mathf.SmoothStep (rgd.position.y, tagey, Time.deltaTime * 8);
			break;
		}
	}

	private void FixedUpdate()
	{
		switch (ptn) {
		case 0:
			break;
		case 1:
			rgd.position=new Vector2(px,transform.position.y);
			break;
		case 2:
			rgd.position=new Vector2(transform.position.x,py);
			break;
		}
	}

	IEnumerator Looper()
	{
		WaitForSeconds wai = new WaitForSeconds (0.09f);
		WaitForSeconds wai_2 = new WaitForSeconds (1f);
		WaitForSeconds wai_3 = new WaitForSeconds (0.04f);
		while (true) {
			for (int i=0;i<2;i++) {

				// px is seeded with the current x before ptn becomes 1, so FixedUpdate never moves
				// the body to a stale value.
				px = transform.position.x;
				
				tagey = transform.position.y;
				tagex = als.plrt.position.x;

				yield return null;

				// doc picks sprite 1 when the player is to the right or level, and sprite 2 when
				// the player is to the left.
				int doc =(transform.position.x <= als.plrt.position.x)?0:1;

				spr.sprite=sss[0];
				ptn=1;
				yield return wai;
				spr.sprite=sss[1+doc];
				yield return wai;

				yield return wai_2;

				spr.sprite=sss[0];
				yield return wai;
				ptn=0;
			}

			yield return null;

			spr.sprite=sss[3];

			for(int i=0;i<7;i++){
				float dd=(i%2)*0.5f;
				spr.color=new Vector4(col.x+dd,col.y+dd,col.z+dd,1f);

				yield return wai_3;
			}

			yield return null;

			// The rise target is pow above the current height. py is seeded first for the same
			// reason as px, and the mode stays 2 through two one-second waits.
			tagey = transform.position.y + pow;
			py = transform.position.y;

			ptn = 2;

			spr.sprite=sss[4];

			yield return wai_2;

			yield return wai_2;
		}
	}


}

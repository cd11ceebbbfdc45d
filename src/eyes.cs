/*
 * Animates a pooled eye enemy that opens, then tracks the player and shoots at them. OnEnable
 * starts SprR, which plays the opening frames and hands over to Looper, while Update keeps the
 * pupil offset toward the player.
 */
using UnityEngine;
using System.Collections;

public class eyes : MonoBehaviour {
	private SpriteRenderer spr;
	public Sprite[] imgs;
	public Sprite eyeframe;
	public GameObject hitomi;

	public GameObject ply;

	public int num;
	public float stop;
	private float posi;
	private int rand;

	private Vector3 po;

	[SerializeField]
	private GameObject bullet;

	private Vector4 col;

	private void Awake()
	{
		spr = GetComponent<SpriteRenderer> ();

		col = spr.color;
		
	}

	private void OnEnable()
	{
		StartCoroutine ("SprR");

		spr.color = col;

		hitomi.SetActive (false);
		
	}

	private void OnDisable()
	{
		StopCoroutine ("Looper");
		StopCoroutine ("SprR");
	}

	private void Update()
	{
		// The pupil leads the eye toward the player by at most 0.02 units, and both are then
		// flattened to z 0.
		po = Vector3.ClampMagnitude (als.plrt.position - transform.position, 0.02f);

		hitomi.transform.position = po + transform.position;

		transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		hitomi.transform.position = new Vector3 (hitomi.transform.position.x, hitomi.transform.position.y, 0);



	}

	IEnumerator SprR()
	{
		while (true) {
			// imgs needs num frames, each held for stop seconds, before the pupil appears.
			for(int i=0;i<num;i++){
				spr.sprite=imgs[i];
				yield return new WaitForSeconds(stop);
			}

			spr.sprite=eyeframe;
			hitomi.SetActive(true);
			StartCoroutine("Looper");
			StopCoroutine("SprR");
			yield return null;
			
		}
	}

	IEnumerator Looper()
	{

		yield return new WaitForSeconds (0.2f);
		WaitForSeconds wait = new WaitForSeconds (1.5f);
		WaitForSeconds wait_2 = new WaitForSeconds (0.03f);
	
		
		while (true) {
			yield return wait;

			se_tarminal.setmnl.Sounds(2);

			for (int i=0;i<11;i++){
				// Eleven 0.03 s steps make the odd steps 0.5 brighter and end on the base colour
				// at step 10. A pooled bullet then leaves the pupil with an added velocity of 2
				// toward the player.
				spr.color=new Vector4(col.x+(i%2)*0.5f,col.y+(i%2)*0.5f,col.z+(i%2)*0.5f,1f);
				yield return wait_2;

			}
			se_tarminal.setmnl.Sounds(1);

			var ga=ObjectPool.instance.GetGameObject(bullet,hitomi.transform.position,transform.rotation);
			var g=ga.GetComponent<Rigidbody2D>();

			var to=als.plrt.position;
			var tn=transform.position;

			g.velocity+=new Vector2(to.x-tn.x,to.y-tn.y).normalized*2f;

			yield return null;
		}
	}
}

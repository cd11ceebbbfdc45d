/*
 * Steers a pooled enemy whose core child turns toward the player each frame, while FixedUpdate
 * moves the body along the core's negative up axis at speed times pow. Looper repeats a wind-up
 * animation and then a burst, which shows spn, plays the clip and sets pow to 20. Update then
 * eases pow back toward 1.
 */
using UnityEngine;
using System.Collections;

public class headroid : MonoBehaviour {

	private SpriteRenderer spr;

	[SerializeField]
	private Sprite[] sss;

	private Vector4 col;



	private float timerk;

	private float tm;

	[SerializeField]
	private float slow;

	private float pow;
	private float tika;

	[SerializeField]
	private GameObject spn;

	private CircleCollider2D bxd;

	public GameObject core;

	private Quaternion rot;

	public float angle;

	public float speed;

	private Rigidbody2D rgd;

	public float rs;



	private AudioSource ads;

	private void Awake()
	{
		ads=GetComponent<AudioSource>();

		bxd = GetComponent<CircleCollider2D> ();

		spr = GetComponent<SpriteRenderer> ();

		rgd=GetComponent<Rigidbody2D>();

		col = spr.color;
		
	}

	private void OnEnable()
	{
		timerk = 0;

		tm = 0;

		spn.SetActive(false);
		bxd.enabled = true;

		rgd.isKinematic=false;

		StartCoroutine ("Looper");
	}

	private void OnDisable()
	{

		// Zeroing velocity and making the body kinematic here, then undoing it in OnEnable, means
		// a pooled object starts still.
		rgd.velocity=Vector3.zero;

		rgd.isKinematic=true;

		StopCoroutine ("Looper");
	}

	private void Update()
	{

		timerk += Time.deltaTime;

		// While timerk is near zero pow hardly changes; one second after the burst SmoothStep
		// returns 1.
		pow = Mathf.SmoothStep (pow, 1, timerk);

		// Turning stops once tm passes 120. tm grows by angle per second, so an angle of 10 stops
		// the turning 12 seconds after enable, and the body then keeps moving straight.
		if (tm > 120)
						return;

		var tg = new Vector2 (als.plrt.position.x, als.plrt.position.y);

		var pts = new Vector2 (transform.position.x, transform.position.y);
		var per = tg - pts;

		var direction = per.normalized;

		rot = Quaternion.FromToRotation (Vector3.up, new Vector3 (direction.x, direction.y));
		// rs is the Lerp fraction per frame: 0 never turns, and 1 snaps straight to the player.
		core.transform.rotation = Quaternion.Lerp (core.transform.rotation, rot, rs);
		tm += Time.deltaTime * 1 * angle;

	}

	private void FixedUpdate()
	{
		rgd.position=transform.position-core.transform.up*Time.fixedDeltaTime*speed*pow;
	}

	IEnumerator Looper()
	{
		WaitForSeconds wait = new WaitForSeconds(0.05f);

		while (true) {

			pow=1;
			spn.SetActive(false);
			bxd.enabled=true;

			var playerPos=als.plrt.position;
			// Scale x is 1 when the player is to the left and -1 otherwise, chosen once per cycle.
			if(transform.position.x>playerPos.x){
				transform.localScale=new Vector3(1,1,1);
			}else{
				transform.localScale=new Vector3(-1,1,1);
			}

			for(int l=0;l<4;l++){
			for(int i=0;i<4;i++){
				spr.sprite=sss[i];
				yield return wait;
			}
			}

			spr.sprite=sss[4];

			for (int i=0;i<7;i++){
				float dd=(i%2)*0.5f;
				spr.color=new Vector4(col.x+dd,col.y+dd,col.z+dd,1f);

				yield return wait;

			}
			timerk=0;

			pow=20;
			spn.SetActive(true);

			ads.PlayOneShot(ads.clip);

			for(int j=0;j<4;j++){
			for(int i=5;i<8;i++){
				spr.sprite=sss[i];
				yield return wait;
			}
			}



			yield return null;
		}
	}
}

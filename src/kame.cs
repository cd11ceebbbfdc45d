/*
 * Walks a pooled enemy sideways at pow units per second and turns it around at obstacles found by
 * a short raycast. Hits from soul or atk switch its looping animation to a second row of sprites.
 */
using UnityEngine;
using System.Collections;

public class kame :MonoBehaviour {
	
	private SpriteRenderer spr;
	private Rigidbody2D rgd;
	public Sprite[] sss;

	private bool act;

	private Vector4 col;

	public float wt;

	private int hab;

	private enemy_hp eh;

	private float muki;

	public float pow;

	private float xp;

	public LayerMask mask;

	[SerializeField]
	private bool isEnable;

	private RaycastHit2D isHit;

	private float fujyou;

	private void Awake()
	{
		spr = GetComponent<SpriteRenderer> ();

		eh = GetComponent<enemy_hp> ();

		rgd=GetComponent<Rigidbody2D>();

		col = spr.color;
		
		act = false;

		hab = 0;
		muki = 1;
	}

	private void OnEnable()
	{
		fujyou = 0;
		// Physics is restored here, and OnDisable zeroes velocity and makes the body kinematic, so
		// a pooled enemy starts still.
		rgd.isKinematic = false;
		StartCoroutine ("Looper");
	}

	private void OnDisable()
	{
		StopCoroutine ("Looper");
		rgd.velocity=Vector2.zero;

		rgd.isKinematic=true;
	}

	private void FixedUpdate()
	{
		hakokoushin ();

		xp = muki * pow;

		rgd.position = rgd.position + new Vector2 (xp * Time.fixedDeltaTime, 0);
	}

	private void hakokoushin()
	{
		// A hit within 0.18 units ahead flips muki and snaps x to the near face of the hit
		// object's BoxCollider2D, which that object must carry. If the previous bump, or the
		// enable, was at most 0.1 s ago, the body is also lifted by half the box height.
		isHit = Physics2D.Raycast (transform.position,transform.right*muki,0.18f,mask);
		if (isHit) {
			float hx=0;

			var bcd=isHit.collider.gameObject.GetComponent<BoxCollider2D>();

			if(bcd.transform.position.x > transform.position.x){
					
				muki=-1;
				hx=isHit.collider.gameObject.transform.position.x-bcd.size.x/2+bcd.offset.x;
			
			}else{
				muki=1;
				hx=isHit.collider.gameObject.transform.position.x+bcd.size.x/2+bcd.offset.x;
			}
			transform.localScale=new Vector3(-muki,1,1);

			transform.position=new Vector3(hx,transform.position.y);

			if(fujyou<=0.1f){
			transform.position=new Vector3(transform.position.x,transform.position.y+bcd.size.y/2);
			}
			fujyou=0;
		}
	}

	private void Update()
	{
		fujyou += Time.deltaTime;
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		if (c.gameObject.tag == "soul" || c.gameObject.tag=="atk") {
			act = true;
			// hab offsets the frame index, so frames 0–4 play normally and frames 5–9 play after a
			// hit, which means sss needs ten sprites. A hit that leaves hp at zero or below
			// returns it to the first row.
			hab=5;
			spr.color=col;

			if(eh.hp<=0){
				act=false;
				hab=0;
			}
		
		}
	}

	private void OnTriggerExit2D(Collider2D c)
	{
		if (c.gameObject.tag == "destroyarea") {
			act = false;

		
		}
	}

	IEnumerator Looper()
	{
		// wt is read once when Looper starts, so a change to it only takes effect from the next
		// enable.
		WaitForSeconds wait = new WaitForSeconds (wt);

		while (true) {
			for (int i=0;i<5;i++){

				spr.sprite=sss[i+hab];

				yield return wait;
			}
		}
	}

}

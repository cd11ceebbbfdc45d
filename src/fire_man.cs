/*
 * Loops a pooled fire enemy's attack: three idle cycles, a flash, then one burst with the blz
 * child shown. Frames 0–3 are idle and frames 4–7 are the attack, so imgs needs eight sprites.
 */
using UnityEngine;
using System.Collections;

public class fire_man : MonoBehaviour {

	private SpriteRenderer spr;
	public Sprite[] imgs;
	[SerializeField]
	private GameObject blz;

	private Vector4 col;

	private void Awake()
	{
		spr = GetComponent<SpriteRenderer> ();

		col = spr.color;
	}

	private void OnEnable()
	{
		blz.SetActive (false);

		StartCoroutine ("Anim");
	}

	void Update()
	{
		
	}

	IEnumerator Anim()
	{
		WaitForSeconds wait = new WaitForSeconds (0.1f);
		WaitForSeconds wait_2 = new WaitForSeconds (0.05f);

		while (true) {

			for(int l=0;l<3;l++){
			for(int i=0;i<4;i++){
				spr.sprite=imgs[i];
				yield return wait;
			}
			}
			yield return null;

			spr.sprite=imgs[3];

			// Five 0.05 s steps alternate the brightness and end on the base colour; blz then
			// stays active for 16 frames, or 0.8 seconds.
			for(int i=0;i<5;i++){
				float dd=(i%2)*0.5f;
				spr.color=new Vector4(col.x+dd,col.y+dd,col.z+dd,1f);
				yield return wait_2;
			}

			yield return null;

			blz.SetActive(true);

			for(int j=0;j<4;j++){
			for(int i=4;i<8;i++){
				spr.sprite=imgs[i];
				yield return wait_2;
			}
			}

			spr.color=col;

			blz.SetActive(false);

			yield return null;
		}
	}
}

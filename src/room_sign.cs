/*
 * Each frame while act is set, colors the sprites and text with red 1 and the allg, allb and alla
 * fields, which reset on enable. eract freezes the color, bossap shows the boss, and Audios plays
 * the clip at the given index.
 */
using UnityEngine;
using UnityEngine.Experimental.Director;

public class room_sign : MonoBehaviour {

	public SpriteRenderer[] sprs;
	public TextMesh tete;
	private Animator anim;
	public float allg;
	public float allb;
	public float alla;

	public enemy_room er;
	private bool act;

	[SerializeField]
	private GameObject boss;


	private AudioSource ads;
	[SerializeField]
	private AudioClip[] adc;

	void Awake(){
		ads = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		anim.Stop ();
	}

	void OnEnable(){

		act = true;

		allg = 0;
		allb = 0.37254903f;
		alla = 1;
	}

	public void eract(){
		act = false;
	}

	public void bossap(){
		boss.SetActive (true);
	}

	public void Audios(int i){
		ads.PlayOneShot (adc [i]);
	}

	void Update(){
		if (act) {
			foreach (SpriteRenderer g in sprs) {
				g.color = new Vector4 (1, allg, allb, alla);
			}
			tete.color = new Vector4 (1, allg, allb, alla);
		}
	}
}

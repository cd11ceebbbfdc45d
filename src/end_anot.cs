/*
 * Plays an ending sequence as one timed coroutine, which starts again each time the object is
 * enabled. OP drives the timeline: it sets the shared cnt phase, resets tm, toggles fb and swaps
 * sprites. Update reads cnt and tm each frame to slide sprites, and calls Fadeinout, which eases
 * the black overlay toward clear or opaque according to fb. Glitch_2 bursts run alongside, putting
 * one monster sprite on goya and every glts layer, scattering the layers, then clearing them. The
 * sequence ends by hiding the scene objects, showing thank and calling fad.menuer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class end_anot : MonoBehaviour {
	[SerializeField]
	private fader fad;
	GameObject ga;
	[SerializeField]
	GameObject spr;
	SpriteRenderer spr_ren;
	[SerializeField]
	ParticleSystem prs;

	[SerializeField]
	Renderer remd;

	[SerializeField]
	UnityStandardAssets.ImageEffects.NoiseAndScratches gl;

	[SerializeField]
	AudioClip[] adc;
	AudioSource adosrc;

	[SerializeField]
	AudioSource ashioto;


	[SerializeField]
	CanvasGroup blk;
	float fadetm;
	bool fb;
	[SerializeField]
	CanvasGroup title;

	float tm;
	int cnt;

	float xp,yp;

	[SerializeField]
	GameObject[] glts;
	SpriteRenderer[] gl_s;
	[SerializeField]
	GameObject goya;
	SpriteRenderer goya_s;
	[SerializeField]
	//sprite
	Sprite[] sss;
	[SerializeField]
	//monster
	Sprite[] mmm;
	[SerializeField]
	Sprite[] sols;//sol nummber

	[SerializeField]
	Sprite[] naki;
	[SerializeField]
	SpriteRenderer andr;
	[SerializeField]
	SpriteRenderer ochi;
	[SerializeField]
	GameObject ochi_g;
	[SerializeField]
	GameObject thank;

	/// <summary>
	/// Caches the renderers and blanks goya and every glitch layer, so nothing shows until a burst
	/// assigns a sprite.
	/// </summary>
	void Awake () {
		spr_ren=spr.GetComponent<SpriteRenderer>();
		adosrc=GetComponent<AudioSource>();
		gl_s=new SpriteRenderer[glts.Length];
		for(int i=0;i<glts.Length;i++){
			gl_s[i]=glts[i].GetComponent<SpriteRenderer>();
			gl_s[i].sprite=null;
		}
		goya_s=goya.GetComponent<SpriteRenderer>();
		goya_s.sprite=null;

	
	}
	void OnEnable(){
		StartCoroutine ("OP");
		prs.Play();
	}


	void Sounds(int i)
	{
		adosrc.PlayOneShot (adc [i]);
	}


		IEnumerator Glitch(float f,int i,int spnum){
		goya_s.sprite=sss[spnum];
		WaitForSeconds wai =new WaitForSeconds (f);
		yield return wai;
		for(int l=0;l<glts.Length;l++){
				gl_s[l].sprite=sss[spnum];
			}
		for(int im=0;im<i;im++){
			for(int l=0;l<glts.Length;l++){
				float x=Random.Range(-3,4)*0.45333335f;
				float y=Random.Range(-3,4)*0.45333335f;
				glts[l].transform.position=new Vector3(x,y,-2.58f+l*0.13f);
			}
			yield return wai;
		}
		for(int l=0;l<glts.Length;l++){
			gl_s[l].sprite=null;
		}
		goya_s.sprite=null;
		yield break;
	}
	/// <summary>
	/// Shows mmm[spnum] for i steps of f seconds, then clears every layer and goya. The calls below
	/// with f 0.04 last about 0.2 s for 5 steps and 0.48 s for 12 steps.
	/// </summary>
	IEnumerator Glitch_2(float f,int i,int spnum){
		goya_s.sprite=mmm[spnum];
		for(int l=0;l<glts.Length;l++){
			gl_s[l].sprite=mmm[spnum];
		}
		for(int im=0;im<i;im++){
			WaitForSeconds wai =new WaitForSeconds (f);
			for(int l=0;l<glts.Length;l++){
				// Random.Range with int arguments excludes 4, so each offset is one of seven grid
				// steps from -3 to 3 times 0.4533, about ±1.36 units.
				float x=Random.Range(-3,4)*0.45333335f;
				float y=Random.Range(-3,4)*0.45333335f;
				glts[l].transform.localPosition=new Vector3(x,y,-9.58f+l*0.13f);
			}
			yield return wai;

		}
		for(int l=0;l<glts.Length;l++){
			gl_s[l].sprite=null;
		}
		goya_s.sprite=null;
		yield break;
	}
	void Fadeinout()
	{
		// SmoothStep clamps t, so with t = deltaTime*10 (about 0.17 at 60 fps) alpha moves part of
		// the way each frame. fb true clears the overlay and false blackens it.
		if(fb){
			blk.alpha=Mathf.SmoothStep(blk.alpha,0,Time.deltaTime*10);
		}else{
			blk.alpha=Mathf.SmoothStep(blk.alpha,1,Time.deltaTime*10);
		}
	}
	void Update()
	{
		Fadeinout();
		transform.position=Camera.main.transform.position+new Vector3 (0,0,10);
		switch(cnt){
			case 0:
				// tm grows 0.05 per second, so each Lerp spans 20 s. Phases 3 and 4 have no case,
				// so spr stays where OP put it.
				tm+=Time.deltaTime*0.05f;
				xp=Mathf.Lerp(-3,3,tm);
				spr.transform.localPosition=new Vector2(xp,0);
				break;
			case 1:
				tm+=Time.deltaTime*0.05f;
				yp=Mathf.Lerp(2.5f,-2.5f,tm);
				spr.transform.localPosition=new Vector2(0,yp);
			break;
			case 2:
				tm+=Time.deltaTime*0.05f;
				xp=Mathf.Lerp(0,3,tm);
				// yp is applied as ochi_g's x, sweeping it from -1.3 to 1.3 while spr moves right.
				yp=Mathf.Lerp(-1.3f,1.3f,tm);
				spr.transform.localPosition=new Vector2(xp,0);
				ochi_g.transform.localPosition=new Vector2(yp,0);

				break;
}
			}

	IEnumerator OP () {
		yield return new WaitForSeconds(3f);
		while(true){
			

			spr_ren.sprite=sss[1];
			cnt=1;
			tm=0;
			fb=true;
			yield return new WaitForSeconds(23f);
			fb=false;
			yield return new WaitForSeconds(2f);
			fb=true;
			cnt=2;
			tm=0;
			ochi_g.SetActive(true);
			spr_ren.sprite=sss[0];
			int ii=10;
			yield return new WaitForSeconds(12f);
				// Speeding glitch: ii drops before each wait. Steps 0 to 10 wait 0.9, 0.8 … 0.0 s,
				// 4.5 s in total, and steps 11 to 19 wait 0.1 s each.
				for(int i=0;i<20;i++){
					StartCoroutine(Glitch_2(0.04f,5,6));
						ii-=1;
						if(i<=10)
						{
							yield return new WaitForSeconds(ii/10f);
						}
						else
						{
							yield return new WaitForSeconds(0.1f);
						}
				}

			 cnt=3;
			tm=0;
			ochi_g.SetActive(false);
			spr_ren.sprite=null;
			// Seven bursts show mmm[0] to mmm[6]. Each runs 12 steps of 0.04 s, matching the 0.48
			// s wait, so one ends about as the next starts.
			for(int i=0;i<7;i++){

				StartCoroutine(Glitch_2(0.04f,12,i));
				yield return new WaitForSeconds(0.48f);
			}
			yield return null;
			cnt=4;
			tm=0;
			spr_ren.sprite=sss[2];
			spr.transform.localPosition=new Vector2(0,0);
			yield return new WaitForSeconds(3f);
			// Shows naki[0] to naki[4] at 0.1 s each before spr is tinted black.
			for(int i=0;i<5;i++)
				{
					spr_ren.sprite=naki[i];

					yield return new WaitForSeconds(0.1f);
				}
		spr_ren.color=new Vector4(0,0,0,1);
			yield return null;
			fb=false;
			yield return new WaitForSeconds(3f);
			fb=true;
			spr_ren.color=new Vector4(1,1,1,1);
			spr_ren.sprite=sss[6];
			ochi_g.SetActive(true);
			ochi_g.transform.localPosition = new Vector3 (-0.168f, -0.064f, -2.58f);
			// Loops ochi through sols[0] to sols[3] twelve times at 0.08 s per frame, about 3.84
			// s.
			for(int a=0;a<12;a++){
			for(int i=0;i<4;i++)
				{
					ochi.sprite=sols[i];
					yield return new WaitForSeconds(0.08f);
				}
			}
			fb=false;
			yield return new WaitForSeconds(5f);
			thank.SetActive(true);
			spr.SetActive(false);
			ochi_g.SetActive(false);
			fb=true;

			yield return new WaitForSeconds(5f);
			fb=false;

			yield return new WaitForSeconds(1f);
			// yield break ends OP here, so the while loop does not repeat.
			fad.menuer();
			 yield break;
		}
	}
}

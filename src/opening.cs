/*
 * Plays the opening sequence as one timed coroutine started on enable, then loads the next scene.
 * OP sets the shared cnt phase and tm, toggles fb, plays clips through Sounds and starts Glitch or
 * Glitch_2 bursts. Update reads cnt each frame to walk spr across the screen or fade the title
 * group, and Fadeinout eases the black overlay according to fb. Each burst puts one sprite on goya
 * and every glts layer, jumps the layers on a small grid, then clears them. A PlayerPrefs flag
 * chooses the game or menu scene at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class opening : MonoBehaviour {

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
	SpriteRenderer andr;
	[SerializeField]
	SpriteRenderer ochi;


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


		/// <summary>
		/// Shows sss[spnum] on goya alone for f seconds before the layers join, then runs i scatter
		/// steps of f each. A call with f 0.04 and i 5 takes about 0.24 s.
		/// </summary>
		IEnumerator Glitch(float f,int i,int spnum){
		goya_s.sprite=sss[spnum];
		WaitForSeconds wai =new WaitForSeconds (f);
		yield return wai;
		for(int l=0;l<glts.Length;l++){
				gl_s[l].sprite=sss[spnum];
			}
		for(int im=0;im<i;im++){
			for(int l=0;l<glts.Length;l++){
				// Int Range excludes 4, so offsets are -3 to 3 grid steps of 0.4533 units.
				float x=Random.Range(-3,4)*0.45333335f;
				float y=Random.Range(-3,4)*0.45333335f;
				glts[l].transform.localPosition=new Vector3(x,y,-2.58f+l*0.13f);
			}
			yield return wai;
		}
		for(int l=0;l<glts.Length;l++){
			gl_s[l].sprite=null;
		}
		goya_s.sprite=null;
		yield break;
	}
	IEnumerator Glitch_2(float f,int i,int spnum){
		goya_s.sprite=mmm[spnum];
		WaitForSeconds wai =new WaitForSeconds (f);
		for(int l=0;l<glts.Length;l++){
			gl_s[l].sprite=mmm[spnum];
		}
		for(int im=0;im<i;im++){
			for(int l=0;l<glts.Length;l++){
				float x=Random.Range(-3,4)*0.45333335f;
				float y=Random.Range(-3,4)*0.45333335f;
				glts[l].transform.localPosition=new Vector3(x,y,-2.58f+l*0.13f);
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
		if(fb){
			blk.alpha=Mathf.SmoothStep(blk.alpha,0,Time.deltaTime*10);
		}else{
			blk.alpha=Mathf.SmoothStep(blk.alpha,1,Time.deltaTime*10);
		}
	}
	void Update()
	{
		Fadeinout();
		switch(cnt){
			case 0:
				tm+=Time.deltaTime*0.05f;
				// tm grows 0.05 per second, so spr walks from x 3 to -3 over 20 s, about the
				// length of OP's first loop.
				xp=Mathf.Lerp(3,-3,tm);
				// yp eases toward 0.08 each frame, and OP snaps it back to 0 every other step,
				// which makes spr bob.
				yp=Mathf.Lerp(yp,0.08f,Time.deltaTime*1);
				spr.transform.position=new Vector2(xp,yp);
				break;
			case 1:
				break;
			case 2:
				break;
			case 5:		
				tm+=Time.deltaTime;
				title.alpha=Mathf.SmoothStep(title.alpha,1,Time.deltaTime*10);
				break;
			case 6:		
				tm+=Time.deltaTime;
				title.alpha=Mathf.SmoothStep(title.alpha,0,Time.deltaTime*10);
				break;
}
			}

	IEnumerator OP () {
		yield return new WaitForSeconds(3f);
		while(true){
			cnt=0;
			tm=0;
			fb=true;
			int nari=0;
				// Walk phase: 30 steps, each one frame plus 2/3 s, about 20 s. Each step has a 10%
				// chance to hide remd for one frame.
				for(int i=0;i<30;i++){
				if(Random.Range(0,100)<10){
					remd.enabled=false;
				}
				yield return null;
				remd.enabled=true;
				// A footstep plays on even steps. nari alternates odd and even, so pitch
				// alternates between 1.5 and 1.0.
				if(i%2==0){
					nari++;
					yp=0;
						ashioto.pitch=1+nari%2*0.5f;
						ashioto.PlayOneShot(ashioto.clip);
					}
					// Steps 0, 5 … 25 play one of adc[0..2], since the int Range excludes 3, and
					// glitch sss[0] to sss[5].
					if(i%5==0)
					{
						Sounds(Random.Range(0,3));
						StartCoroutine(Glitch(0.04f,5,i/5));
					}
					yield return new WaitForSeconds(20/30f);
				}

			fb=false;
			yield return new WaitForSeconds(3f);
			cnt=1;
			tm=0;
			yield return null;
			fb=true;
			spr.transform.position=new Vector3(0,0,0);
			spr_ren.sprite=sss[6];
			int ii=10;
				// ii drops before each wait. Steps 0 to 10 wait 0.9 down to 0.0 s, and later steps
				// wait 0.1 s each.
				for(int i=0;i<20;i++){
					Sounds(Random.Range(0,3));
					StartCoroutine(Glitch(0.04f,5,6));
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
			yield return null;
			cnt=2;
			tm=0;
			spr_ren.sprite=null;
			Sounds(6);
			// Thirteen bursts of mmm[0] to mmm[12]. Each lasts 5 × 0.04 = 0.2 s, and a new one
			// starts every 0.18 s.
			for(int i=0;i<13;i++){
				
				StartCoroutine(Glitch_2(0.04f,5,i));
				yield return new WaitForSeconds(0.18f);
			}
			cnt=3;
			tm=0;
			yield return null;
			Sounds(3);
			// Sixteen quick bursts cycle mmm[13] to mmm[16], one every 0.04 s.
			for(int i=0;i<4;i++)
				{
					for(int a=0;a<4;a++){
					StartCoroutine(Glitch_2(0.04f,5,a+13));
						yield return new WaitForSeconds(0.04f);
					}
				}

				cnt=4;
			tm=0;
			spr_ren.sprite=sols[15];
			ochi.sprite=sols[4];
			// andr loops sols[0..3] seven times at 0.13 s per frame while ochi holds sols[4].
			for(int a=0;a<7;a++){
				for(int i=0;i<4;i++)
				{
					andr.sprite=sols[i];
					yield return new WaitForSeconds(0.13f);
				}
			}
			// annum wraps 0, 1, 2, so andr cycles sols[12..14] while ochi steps through
			// sols[4..10].
			int annum=0;
			for(int a=0;a<7;a++)
			{
				ochi.sprite=sols[a+4];
				andr.sprite=sols[annum+12];
				annum+=1;
				if(annum>=3){annum=0;}
				yield return new WaitForSeconds(0.13f);
			}
			ochi.sprite=null;
			
			for(int a=0;a<15;a++){
			for(int i=0;i<3;i++)
				{
					andr.sprite=sols[i+12];
					yield return new WaitForSeconds(0.13f);
				}
				// Plays adc[4] after the eighth three-frame loop.
				if(a==7)
				{
					Sounds(4);
				}
			}
			yield return null;
			
			for(int a=0;a<5;a++){
			for(int i=0;i<3;i++)
				{
					andr.sprite=sols[i+12];
					yield return new WaitForSeconds(0.13f);
				}
			}

			fb=false;
			yield return new WaitForSeconds(3f);
			// Phase 5 fades the title in during the 5 s wait, and phase 6 fades it out during the
			// 3 s wait.
			cnt=5;
			tm=0;
			yield return new WaitForSeconds(5f);
			cnt=6;
			tm=0;
			yield return new WaitForSeconds(3f);
			// GetInt returns 0 for a missing key, so the first run loads game and later runs load
			// menu. LoadScene takes effect on a later frame, so the flag is still written.
			if(PlayerPrefs.GetInt("opening")<=0)
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene ("game");
				PlayerPrefs.SetInt("opening",1);
			}
			else{	
				UnityEngine.SceneManagement.SceneManager.LoadScene("menu");
			}
			PlayerPrefs.SetInt("opening",1);
			yield break;
		}
	}
}

/*
 * Drives the ending as a state machine on ptn, which is advanced by Update, by outside ptnUp calls
 * and by the yuzudel and solcofnopen coroutines. tm is the shared timer, and each state change
 * resets it. The sequence pulls the player into a coffin, shakes and raises the coffin, and opens
 * a lid to take the soul. It then fades to black, rolls credits for fifty seconds and shows the
 * score. After a click it shows one of two final screens, chosen by the adp count read at Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ending_obj : MonoBehaviour {

	[SerializeField] GameObject key;

	[SerializeField] AudioClip[] adcs;
	bool sounds = false;
	AudioSource ass;
	[SerializeField] GameObject cofin;
	ParticleSystem cofn_p,opbbl;
	SpriteRenderer _cofin;
	Vector4 cfc;

	BoxCollider2D cofin_col,slura_col;

	[SerializeField] GameObject cf_l;
	[SerializeField] GameObject l_brk;
	[SerializeField] ParticleSystem slpl;


	[SerializeField] GameObject  gfn_gls;

	GameObject plrui;
	GameObject line;
	[SerializeField] GameObject plr_in;
	[SerializeField] GameObject sinzefc;
	[SerializeField] GameObject slcfn,slcfn_ura;
	[SerializeField] GameObject slcfn_gls;
	[SerializeField] GameObject yzsl,soul_dmy;
	[SerializeField] SpriteRenderer _yzsl;
	[SerializeField] Sprite[] yuzus;
	[SerializeField] Sprite[] yz_del;

	[SerializeField] SpriteRenderer[] sss;
	[SerializeField] Sprite[] sigs;
	GameObject ochi;
	SpriteRenderer _ochi;
	GameObject soul;
	ParticleSystem sop;
	[SerializeField] ending_col edc;
	int ptn;
	float tm = 0;
	Vector3 plp,slp,brl;
	public GameObject[] uis;
	[SerializeField] Image blc;
	[SerializeField] GameObject[] endobj;
	public SpriteRenderer _backgrad;
	public GameObject backgrad;

	[SerializeField] GameObject endcfin;
	[SerializeField] GameObject endroll;
	[SerializeField] RectTransform rol;
	[SerializeField] GameObject  kyara;
	[SerializeField] GameObject scoreact;
	[SerializeField] CanvasGroup scaa;


	[SerializeField] Image[] _fins;
	[SerializeField] Image umi,sora;
	[SerializeField] RectTransform fune;
	[SerializeField] Sprite[] finimg;
	[SerializeField] GameObject fins;
	[SerializeField] Button fins_btn;
	[SerializeField] fader fad;

	[SerializeField] RectTransform gate;
	SpriteRenderer _souko;
	[SerializeField] karma_guage_2 kag2;
	[SerializeField] GameObject ender;

	[SerializeField] GameObject anot,anui;

	int zenkai;

	[SerializeField] GameObject prt;
	part_yure_oya prt_oya;

	void Awake () {
		prt_oya = prt.GetComponent<part_yure_oya>();
		// Read once here; a value of 45 or more later selects the alternative final screen.
		zenkai = GameObject.FindGameObjectWithTag("system").GetComponent<starter>().adp;
		sounds = false;
		ender.SetActive (true);
		ass = GetComponent<AudioSource> ();
		cofin_col = cofin.GetComponent<BoxCollider2D> ();
		slura_col = slcfn_ura.GetComponent<BoxCollider2D> ();
		cofn_p = cofin.GetComponent<ParticleSystem> ();
		opbbl = slcfn.GetComponent<ParticleSystem> ();
		_cofin = cofin.GetComponent<SpriteRenderer> ();
		_slcfn = slcfn.GetComponent<SpriteRenderer> ();
		_souko = GetComponent<SpriteRenderer> ();

		_yzsl = yzsl.GetComponent<SpriteRenderer> ();
		cfc = _cofin.color;
		slpl = cf_l.GetComponent<ParticleSystem> ();

		ochi = GameObject.FindGameObjectWithTag ("player");
		sop = ochi.transform.FindChild ("bbl_").GetComponent<ParticleSystem> ();

		line = ochi.transform.FindChild ("line").gameObject;
		plrui = ochi.transform.FindChild ("krmui").gameObject;

		_ochi = ochi.GetComponent<SpriteRenderer> ();

		ptn = 0;
		// Started by name so that StopCoroutine with the same string can end them later.
		StartCoroutine ("yuzuanim");
		StartCoroutine ("SognTemets");
		slura_col.enabled = false;
	}

	void Start () {
		soul = als.plrm.soul;
	}


	// Update is called once per frame
	void Update () {

		if (ptn > 0) {
			als.grav = 0;
			SoulLine ();
		}
		// brl is set only in yuzudel, so l_brk stays pinned where cf_l was at that moment.
		l_brk.transform.position = brl;

		switch (ptn) {
		case 0:
			plr_in.transform.position = als.plrt.position;
			plp = plr_in.transform.localPosition;
			break;
		case 1:
				_ochi.enabled = false;
				cofin_col.enabled = false;
				plr_in.SetActive (true);
				line.SetActive (false);
				cf_l.SetActive (true);
				sop.Stop();
				tm += Time.deltaTime;
				plr_in.transform.localPosition = new Vector3 (Mathf.SmoothStep (plp.x, 0, tm * 1f), Mathf.SmoothStep (plp.y, 0, tm * 1f), 0);
				// The glass drops from 0.441 to -0.03 between tm 1 and 1.2; the second term then
				// adds back 0.03 by tm 1.5, so it ends at 0.
				gfn_gls.transform.localPosition = new Vector3 (0,Mathf.SmoothStep (0.441f,-0.03f,tm * 5f-5f) + Mathf.SmoothStep (0,0.03f,tm * 2f-2f),0);
				 if (tm >= 5f) {
					tm = 0;
					ptn = 2;
				ass.PlayOneShot (adcs [0]);
				StartCoroutine ("soulTensou");
				}
				break;
		case 2:
				tm += Time.deltaTime;
				cofin.transform.localPosition = new Vector3 (0.576f + Mathf.SmoothStep (-0.005f,0.005f,Random.Range(0,1f)),-5.45f + Mathf.SmoothStep (-0.005f,0.005f,Random.Range(0,1f)),-10);
				slcfn.transform.localPosition = new Vector3 (-0.1401f + Mathf.SmoothStep (-0.005f,0.005f,Random.Range(0,1f)),0.0302f + Mathf.SmoothStep (-0.005f,0.005f,Random.Range(0,1f)),0);
				if (tm >= 5f) {
					tm = 0;
					ptn = 3;
				// yuzudel now runs the break sequence and sets ptn to 4 itself about six seconds
				// later. Nothing advances tm in state 3, so it is still 0 when state 4 begins.
				StopCoroutine ("yuzuanim");
				StartCoroutine ("yuzudel");
				StopCoroutine ("soulTensou");
				_cofin.color = _slcfn.color = cfc;
				}
				break;
		case 3:
				cofin.transform.localPosition = new Vector3 (0.576f, -5.45f, -10);

				break;
			case 4:
				tm += Time.deltaTime;
				// The rise targets y 2.45 over ten seconds, but the state ends at tm 5, halfway
				// along the curve. The coffin therefore stops near y -1.56 (including the 0.06
				// dip), and later states leave it there.
				cofin.transform.localPosition = new Vector3 (0.576f, Mathf.SmoothStep (-5.45f, 2.45f, tm * 0.1f) + Mathf.SmoothStep (0, -0.06f, tm * 3f), -10);
					 if (tm >= 5) {
						tm = 0;
						ptn = 5;
					StartCoroutine ("solcofnopen");
					sss [2].sprite = sigs [0];
					ass.PlayOneShot(adcs[6]);
					}
				break;
		case 5:
					
					tm += Time.deltaTime;
					
			break;
			case 6:
				tm += Time.deltaTime;
			// slp keeps the soul's local position for the slide in state 7. This state has no exit
			// of its own and is left through ptnUp.
			soul_dmy.transform.position = soul.transform.position;
			slp = soul_dmy.transform.localPosition;
			slcfn_ura.transform.localPosition = new Vector3 (0, Mathf.SmoothStep (0, 0.36f, tm * 5f) + Mathf.SmoothStep (0, -0.06f, tm * 3f), 0);
			break;

			case 7:
			tm += Time.deltaTime;
			soul_dmy.SetActive(true);
			plrui.SetActive (false);
			soul.SetActive (false);
				als.plrm.soulacter = false;
				key.SetActive (false);
			// The dummy soul reaches the origin after one second. The lid term uses tm * 5 - 5, so
			// the lid starts closing at tm 1 and is shut by tm 1.2.
			soul_dmy.transform.localPosition = new Vector3 (Mathf.SmoothStep (slp.x, 0, tm),Mathf.SmoothStep (slp.y, 0, tm),0);
			slcfn_ura.transform.localPosition = new Vector3 (0, Mathf.SmoothStep (0.36f, 0, tm * 5f-5f) + Mathf.SmoothStep (-0.06f, 0, tm * 3f-3f), 0);
					if (tm >= 5f){
						tm = 0;
						sss [2].sprite = sigs [2];
					sss [1].sprite = sigs [1];
						ptn = 8;
					StartCoroutine (soundinv (4,0));
					StopCoroutine ("solcofnopen");
					}
					break;
				case 8:
					tm += Time.deltaTime;

					// The random offset makes the fade flicker. The screen is fully black from
					// about tm 1.1, and the scene swap waits until tm 3.
					blc.color = new Vector4 (0, 0, 0, Mathf.SmoothStep (0, 1, tm +Random.Range(-0.1f,0.1f)));
					if (tm > 3) {
						uis [0].SetActive (false);
						uis [1].SetActive (false);
						uis [2].SetActive (false);
						uis [3].SetActive (false);
						endobj[0].SetActive (false);
					endobj[1].SetActive (false);
					key.SetActive (false);
						_souko.enabled = false;
						tm = 0;
						ptn = 9;

						GameObject bgm = GameObject.FindGameObjectWithTag ("bgmmanager");
						bgm_changer bc = bgm.GetComponent<bgm_changer> ();
					
					bc.BGMReborn ();
					bc.BGMstart (7);
						_backgrad.sortingOrder = 0;
						_backgrad.sortingLayerName = "ui";
						endcfin.SetActive (true);
						endroll.SetActive (true);
						kyara.SetActive (true);
						backgrad.transform.localPosition = new Vector3 (0,0,1.3f);
					prt_oya.EndParticle ();
					prt_oya.def = 0;
					}
					break;
				case 9:
					tm += Time.deltaTime;
					prt_oya.def = Mathf.SmoothStep (0, 1,tm/50f);

					// The argument tm * 0.02 - 0.1 runs from tm 5 to 55, but the state ends at 50,
					// where it is 0.9. The roll therefore stops at about -128.8 of its -132.5
					// range.
					kyara.transform.position = new Vector3 (0, Mathf.SmoothStep (0, -7f, tm * 0.02f-0.1f), 11) + Camera.main.transform.position;
					rol.anchoredPosition = new Vector2(12,Mathf.SmoothStep (0, -132.5f, tm * 0.02f-0.1f));
					endcfin.transform.localPosition = new Vector3 (0.491f + Mathf.Sin(tm) * 0.02f,-0.652f + Mathf.Sin(tm) * 0.02f,2);
					if (tm > 50) {
						tm = 0;
						ptn = 10;
						scoreact.SetActive (true);
					} else {
						blc.color = new Vector4 (0, 0, 0, Mathf.SmoothStep (1, 0, tm +Random.Range(-0.1f,0.1f)));
					}
					break;

				case 10:
					tm += Time.deltaTime;
					// A per-frame SmoothStep fraction moves endcfin a small part of the remaining
					// distance toward y 8 on each frame.
					endcfin.transform.localPosition = new Vector3 (endcfin.transform.localPosition.x, Mathf.SmoothStep (endcfin.transform.localPosition.y, 8, Time.deltaTime * 0.5f), 2);
					// The eased value is added on each frame rather than assigned, so the alpha
					// climbs faster as tm grows.
					scaa.alpha += Mathf.SmoothStep (0, 1, tm);
					if (Input.GetMouseButtonUp (0) && tm > 6f) {
						tm = 0;
						ptn = 11;
					}
					break;
				case 11:
					tm += Time.deltaTime;

					blc.color = new Vector4 (0, 0, 0, Mathf.SmoothStep (0, 1, tm +Random.Range(-0.1f,0.1f)));
					if (tm > 3) {
						tm = 0;
						ptn = 12;
					// Whichever screen is chosen, finsanim is started below, along with sounds at
					// 0.3 s and 3.1 s.
					if (zenkai >= 45) {
						anot.SetActive (true);
						anui.SetActive (true);
					} else {
						fins.SetActive (true);
					}
						scoreact.SetActive (false);
						
						StartCoroutine (soundinv (7, 0.3f));
						StartCoroutine (soundinv (8, 3.1f));
						prt.SetActive (false);
						StartCoroutine ("finsanim");
					}
					break;
				case 12:

					
					if (zenkai >= 45) {
						tm += Time.deltaTime;
						
						blc.color = new Vector4 (0, 0, 0, Mathf.SmoothStep (1, 0, tm + Random.Range (-0.1f, 0.1f)));
					} else {
						tm += Time.deltaTime;
						// The black overlay clears between tm 3 and 4, and the white one between
						// tm 4 and 5.
						_fins [0].color = new Vector4 (0, 0, 0, Mathf.SmoothStep (1, 0, (tm+ Random.Range (-0.1f, 0.1f) -3f)));
						_fins [1].color = new Vector4 (1, 1, 1, Mathf.SmoothStep (1, 0, (tm+ Random.Range (-0.1f, 0.1f) -4f)));
					// Three stacked curves: the gate rises 62 between tm 1/7 and 2/7, dips 2
					// between 1/3 and 2/3, then climbs 463 more between about 3.33 and 3.5.
					gate.anchoredPosition = new Vector2(0f,Mathf.SmoothStep(0,62,tm*7 - 1f)+Mathf.SmoothStep(0,-2f,tm*3 - 1)+Mathf.SmoothStep(0f,463,tm*6-20f));
						if (tm > 10) {
							fins_btn.interactable = true;
						}
					}
						break;
			}

		l_brk.transform.rotation = Quaternion.Euler (0,0,0);
	}

	void SoulLine () {
		ParticleSystem.ShapeModule part = slpl.shape;
		cf_l.transform.position = Vector3.Lerp(plr_in.transform.position, soul.transform.position, 0.5f);
		part.radius = Vector3.Distance(plr_in.transform.position, soul.transform.position) * 0.3f;

		cf_l.transform.LookAt2D(soul.transform,Vector2.left);
	}
	/// <summary>
	/// Lets outside code jump to any state. It restarts tm and, for states 1 and 7, schedules the
	/// matching sounds.
	/// </summary>
	public void ptnUp (int i) {
		ptn = i;
		tm = 0;
		if (ptn == 1) {
			
			StartCoroutine (soundinv (1, 1f));
			StartCoroutine (soundinv (4, 1.2f));
		} else if (ptn == 7) {
			StartCoroutine (soundinv (1, 1f));
		}
	}
	/// <summary>
	/// adcs needs at least nine clips for the indices used in this class.
	/// </summary>
	IEnumerator soundinv (int i, float wait) {
		yield return new WaitForSeconds (wait);
		ass.PlayOneShot (adcs [i]);
	}
	IEnumerator yuzuanim () {
		for (;;) {
			for (int i = 0; i < yuzus.Length; i++) {
				_yzsl.sprite = yuzus [i];
				yield return new WaitForSeconds (0.1f);
			}
		}
	}
	/// <summary>
	/// Runs the break sequence once: eight 0.07 s frames, then waits of 1.2, 1.2, 1 and 2 s, about
	/// 5.96 s in all. It then sets ptn to 4 and stops itself by name, so it does not repeat.
	/// </summary>
	IEnumerator yuzudel () {
		for (;;) {
			for (int i = 0; i < 8; i++) {
				_yzsl.sprite = yz_del [i];
				yield return new WaitForSeconds (0.07f);
			}
			_yzsl.sprite = null;
			yield return new WaitForSeconds (1.2f);
			_yzsl.sprite = null;
			sss [1].sprite = null;
			yield return new WaitForSeconds (1.2f);
			sinzefc.SetActive (true);
			yield return new WaitForSeconds (1f);
			slpl.Stop ();
			l_brk.SetActive (true);
			kag2.TextBug ();
			brl = cf_l.transform.position;
			yield return new WaitForSeconds (2f);
			ptn = 4;
			cofn_p.Play ();
			slpl.Stop ();
			ass.PlayOneShot(adcs[5]);
			yield return new WaitForSeconds (0.07f);
			StopCoroutine ("yuzudel");
			yield return null;
		}
	}
	/// <summary>
	/// Blinks sss[2] four times over 0.24 s. On its first pass it moves state 5 to 6 and enables
	/// the lid collider, and it keeps blinking until state 7 stops it.
	/// </summary>
	IEnumerator solcofnopen () {
		for (;;) {
			for (int i = 0; i < 8; i++) {

				float iro = (i % 2) * 1f;
				sss [2].color = new Vector4 (1, 1, 1, iro);
				yield return new WaitForSeconds (0.03f);
			}
			sss [2].color = new Vector4 (1, 1, 1, 1);


			if (ptn < 6) {
				ptn = 6;
				ass.PlayOneShot (adcs [3]);
				slura_col.enabled = true;
				opbbl.Play ();
				tm = 0;
			}
			yield return null;
		}
	}
	SpriteRenderer _slcfn;
	/// <summary>
	/// Sets every sss renderer to one shared random alpha of 0.3 to 0.8, every 0.03 to 0.08 s.
	/// Nothing in this class stops it.
	/// </summary>
	IEnumerator SognTemets () {
		for (;;) {
			float alpha = Random.Range (0.3f, 0.8f);
			for (int i = 0; i < sss.Length; i++) {
				sss [i].color = new Vector4 (1,1,1,alpha);
			}
			yield return new WaitForSeconds (Random.Range(0.03f,0.08f));
		}
	}
	IEnumerator soulTensou () {
		for (;;) {
			for (int i = 0; i < 20; i++) {
				float iro = (i % 2) * -0.15f;
				_cofin.color =  new Vector4 (cfc.x + iro, cfc.y + iro, cfc.z + iro, 1);
				_slcfn.color =  new Vector4 (cfc.x + iro, cfc.y + iro, cfc.z + iro, 1);
				yield return new WaitForSeconds (0.08f);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Needs six finimg sprites. The integer Random.Range(7, 8) always returns 7, so each frame
	/// lasts 0.7 s while the boat jitters up to 1 unit.
	/// </summary>
	IEnumerator finsanim () {
		for (;;) {
			for (int i = 0; i < 3; i++) {
				umi.sprite = finimg [i];
				sora.sprite = finimg [i+ 3];
				fune.anchoredPosition = new Vector2 (57.8f + Random.Range (-1, 1f), -105.1f + Random.Range (-1, 1f));
				yield return new WaitForSeconds (0.1f * Random.Range (7, 8));
			}
		}
	}

	public void Menu () {
		fad.menuer ();
	}
}

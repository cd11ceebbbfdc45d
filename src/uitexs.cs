/*
 * Runs the in-play HUD each frame from the shared als state: distance and HP text, an HP gauge
 * with a scrolling texture, a trailing damage bar and the chain counter. KrmAct runs for the
 * object's life and walks the shown karma toward als.krmnum. LateGaugeAct arms the trailing bar,
 * and LateGuage then eases it from the old width to the current one. ChainSys also decays the
 * chain timer stored in als.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class uitexs : MonoBehaviour {
	public TextMesh sc;
	public TextMesh dt;
	public TextMesh sp;
	public Text kr;
	public RectTransform guage;
	public RawImage gg_uv;
	float uvtm,uvs;
	public Text[] te;
	Vector4 teco;
	float shs_tm, shsx;
	public RectTransform atokara;
	float atok,motocol;
	public TextMesh ch;
	public TextMesh chma;
	public Transform gch;
	float cyp;
	float tm;
	public Transform c_hon;
	float c_h, t_h;
	[SerializeField]
	TextMesh bonus;
	public Transform ch_g;
	public float cht;
	public GameObject[] cbns;
	TextMesh[] cts;
	int bnco;
	public Text Eatg;
	public Image eat_img;
	float eat_tm,eat_p;
	int upper;
	float seigen;
	int pskrm;
	Vector4 col,iro;
	[SerializeField]
	se_tarminal setl;

	void Awake () {
		uvtm = 0;
		shs_tm = 3;
		motocol = 2;
		uvs = 0;
		seigen = PlayerPrefs.GetFloat ("slotnum");
		upper = 0;
		cts = new TextMesh[3];
		for (int a = 0; a < 3; a++) {
			cts [a] = cbns [a].GetComponent<TextMesh> ();
		}
		teco = te [0].color;
		col = ch.color;
		iro = gg_uv.color;
		StartCoroutine ("KrmAct");
	}

	void Update () {
		dt.text =  als.dstc +"m";
		te [0].text = als.plrhp + "/" + als.plrhp_max;
		if (als.plrhp <= 1) {
			// Random.Range with ints excludes 256, so at low HP the alpha flickers between 1 and
			// about 0.47.
			te [0].color = new Vector4 (214f / 255f, 123f / 255f, 123f / 255f, 120f/Random.Range(120,256));
		} else {
			te [0].color = teco;
		}
		guage.sizeDelta = new Vector2 (615.1f * (als.plrhp / als.plrhp_max), 5.7f);

		// The texture pulses faster the more HP is missing; at full HP the phase grows by 1 per
		// second.
		uvtm += Time.deltaTime * (als.plrhp_max-als.plrhp+1);
		// Scroll speed swings between 1.05 and 1.75 units per second with the sine.
		uvs +=-Time.deltaTime*0.7f*(Mathf.Sin (uvtm)*0.5f+2);
		gg_uv.uvRect = new Rect (uvs, 0, 1, 1);
		if (als.plrhp > 1) {
			gg_uv.color = new Vector4 (iro.x, iro.y, iro.z, 1*motocol);
		} else {
			gg_uv.color = new Vector4 (214f / 255f, 123f / 255f, 123f / 255f, 1);
		}
		ChainSys ();
			LateGuage();
	}
	IEnumerator KrmAct(){
		while (true) {
			if (pskrm < als.krmnum) {
				// Steps are 10 while the gap is at least 10, then 1: going from 0 to 23 the label
				// reads 10, 20, 21, 22, 23, each step with sound 8 and a 0.03-second real-time
				// wait.
				if (als.krmnum-pskrm >= 10) {
					pskrm += 10;
				} else {
					pskrm ++;
				}
				setl.Sounds (8);
				yield return new WaitForSecondsRealtime (0.03f);
			} else if (pskrm > als.krmnum) {
				if (-als.krmnum + pskrm >= 10) {
					pskrm -= 10;
				} else {
					pskrm --;
				}
				setl.Sounds (8);
				yield return new WaitForSecondsRealtime (0.03f);
			} else {
				pskrm = als.krmnum;
			}
			kr.text = pskrm + "";
			yield return null;
		}
	}

	void LateGuage(){
		// This runs after Update's colouring, so above 1 HP it replaces teco with a tint that
		// brightens as motocol rises.
		if (als.plrhp > 1) te [0].color = new Vector4 (223f / 255f, motocol*124f/255f+124f/255f, motocol*124f/255f+131f/255f, 1);
		shs_tm += Time.deltaTime*6;
		// shs_tm rises by 6 per second, so the trailing bar holds for about 0.08 seconds and
		// reaches the gauge width after 0.25 seconds; motocol goes from 0 to 1 in 1/6 second.
		shsx = Mathf.SmoothStep(atok, 615.1f * (als.plrhp / als.plrhp_max)*1, shs_tm-0.5f);
		atokara.sizeDelta = new Vector2(shsx,5.7f);
		motocol = Mathf.SmoothStep(0, 1, shs_tm);
	}

	public void LateGaugeAct(){
		// atok takes the gauge width set by the last Update, which becomes the start of the trail.
		atok = guage.sizeDelta.x;
		shs_tm = 0;
		motocol = 0;
	}

	void ChainSys(){
		if (als.ctime >= 1) {
			tm = 0;
		}
		if (als.ctime <= 1.0f && als.ctime > 0) {
            // Starting from 1, the timer empties in 10 seconds when skl_n[14] is 0, and does not
            // decay at all when it is 1.
            als.ctime -= Time.deltaTime * 0.1f * (1f - als.skl_n[14]);
        } else if (als.ctime > 1) {
			als.ctime = 1;
		} else if (als.ctime <= 0) {
			// At expiry the best combo is kept in als.maxcb before combo resets; tm 12 puts the
			// counter at rest.
			if (als.maxcb <= als.combo) {
				als.maxcb = als.combo;
			}
			als.ctime = 0;
			als.combo = 0;
			upper = 0;
			c_h -= Time.deltaTime * 5;
			Mathf.SmoothStep (1, 0, tm);
			tm = 12;
		}
		if (als.combo > 0) {
			ch.text = string.Empty+als.combo;
			chma.text = "chain";
			t_h += Time.deltaTime * 5;
			// SmoothStep with a fixed t of 0.3 moves alpha 21.6% of the remaining way each frame;
			// the fade-outs use 0.2, which moves it 10.4%.
			ch.color = new Vector4 (col.x, col.y, col.z, Mathf.SmoothStep (ch.color.a, 1, 0.3f));
			chma.color = new Vector4 (col.x, col.y, col.z, Mathf.SmoothStep (chma.color.a, 1, 0.3f));
		} else {
			t_h += Time.deltaTime * 5;
			ch.text = " ";
			chma.text = "chain finished.";
			foreach (var c in cts) {
				c.color = new Vector4 (col.x, col.y, col.z, Mathf.SmoothStep (c.color.a, 0, 0.2f));
			}
			ch.color = new Vector4 (col.x, col.y, col.z, Mathf.SmoothStep (ch.color.a, 0, 0.2f));
			chma.color = new Vector4 (col.x, col.y, col.z, Mathf.SmoothStep (chma.color.a, 0, 0.2f));
			cbns [0].transform.localPosition=new Vector3 (-4,0.8f,0);
			cbns [1].transform.localPosition=new Vector3 (-4,-1.34f,0);
			cbns [2].transform.localPosition=new Vector3 (-4,-1.95f,0);

		}
		// Combos from 15 to 29 show the x1.2 note, and 30 or more show x1.5.
		if (als.combo >= 15&&als.combo<30) {
			bonus.text = "#karma x1.2";
		} else if (als.combo >= 30) {
			bonus.text = "#karma x1.5";
		} else {
			bonus.text = string.Empty;
		}
		tm += Time.deltaTime * 5;
		// A refill to 1 resets tm, so the counter drops from 0.12 back to 0 over 0.2 seconds.
		cyp = Mathf.SmoothStep (0.12f, 0, tm);
		gch.localPosition = new Vector3 (1.84f, cyp, 0);
		// The chain bar's width and offset follow the timer: a ctime of 0.5 gives scale 5 at x
		// 0.8.
		ch_g.localScale = new Vector3 (als.ctime*10, 1, 1);
		ch_g.localPosition=new Vector3 (als.ctime*1.6f,-0.66f,0);
	}
}

/*
 * Shows an area title card: Awake picks the tutorial text or the first name and starts Acter.
 * Acter sets the fade parameters: a one-second fade-in, held for four seconds, then a half-second
 * fade-out before the object deactivates. Update turns those parameters into panel alpha, delayed
 * text alpha and the bar positions each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stageselecter : MonoBehaviour {
	[SerializeField]
	private RectTransform t_r;
	[SerializeField]
	private RectTransform b_r;
    [SerializeField]
	public Text tex;
	[SerializeField]
	private Image img;
	[SerializeField]
	private CanvasGroup cvg;
	[SerializeField][TextArea]
	private string[] sss;
    private float ptn;
	private float te_pt;

	private float tm;
	private float lim;
	private float min;
	private float pow;
    private float delay;

    public void NameOpen(int i){
        StartCoroutine("Acter");
        tex.text = sss[i];
	}

	void Awake(){
        // GetInt returns 0 for a missing key, so a fresh install shows the tutorial; only a
        // negative stored value reaches NameOpen(0).
        if(PlayerPrefs.GetInt("tutorial") >= 0){
		    tex.text = "AREA.XXX\nTUTORIAL";
			StartCoroutine("Acter");
		}else{
			NameOpen(0);
		}
	}

	void OnDisable(){
		StopCoroutine("Acter");
	}

    void Update () {
		tm += Time.deltaTime * pow;
		// 描画するための数値を計算する
		ptn  = Mathf.SmoothStep(min, lim, tm);
		// The text trails the panel by delay seconds; SmoothStep clamps, so a negative tm - delay
		// stays at min.
		te_pt = Mathf.SmoothStep(min, lim, tm - delay);

		// 透明度を変更
		cvg.alpha = ptn;
		tex.color = new Vector4(1,1,1,te_pt);
		// At ptn 0 the top bar sits at y -25.1 and rises to 0.05 at ptn 1, while the bottom bar
		// widens from 0 to 107.3.
		t_r.anchoredPosition = new Vector2(90,25.15f * ptn - 25.1f);
		b_r.sizeDelta = new Vector2(107.3f * ptn,4.6f);
    }

    private IEnumerator Acter(){
    	while(true){
			ptn = 0.0f;
			tm  = 0.0f;
			min  = 0.0f;
			lim  = 1.0f;
			pow  = 1;
            delay = 0.4f;
			yield return new WaitForSeconds(4f);
            ptn = 1.0f;
			tm  = 0.0f;
			min  = 1.0f;
			lim  = 0.0f;
			// Swapping min and lim reverses the fade, and pow 2 finishes it in half a second,
			// inside the one-second wait.
			pow  = 2;
            delay = 0.0f;
			yield return new WaitForSeconds(1);
			gameObject.SetActive(false);
			yield return null;
		}
    }
}

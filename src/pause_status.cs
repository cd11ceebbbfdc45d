/*
 * Toggles a status panel: StatusOpen fills the text from als and flips the open flag. Update eases
 * the panel's height and alpha toward the open or closed target using unscaled time, so it moves
 * even when Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class pause_status : MonoBehaviour {
	[SerializeField]
	RectTransform sts;
	Vector2 vec;
	[SerializeField]
	CanvasGroup stscvg;
	[SerializeField]
	Text naiyo;
	[SerializeField]
	button_sounds bs;
	[SerializeField]
	RectTransform muki;
	bool stopn;
	float tm;

	void Awake () {
		stopn = false;
		vec = sts.sizeDelta;
	}

	void OnEnable () {
		stopn = false;
		// A tm of 10 makes the first eases land at once, so the panel starts closed.
		tm = 10;
		muki.localScale = new Vector3 (0.55f, 0.55f, 0.55f);
	}

	void Update () {
		if (stopn == true) {
			tm += Time.unscaledDeltaTime;
			// With t=tm*5 the ease reaches its target after 0.2 seconds; height goes to 77 when
			// open and 13 when closed.
			sts.sizeDelta = new Vector2 (vec.x, Mathf.SmoothStep (sts.sizeDelta.y, 77, tm*5));
			stscvg.alpha = Mathf.SmoothStep (stscvg.alpha, 1, tm*3);
		} else {
			tm += Time.unscaledDeltaTime;
			sts.sizeDelta = new Vector2 (vec.x, Mathf.SmoothStep (sts.sizeDelta.y, 13, tm*5));
			stscvg.alpha = Mathf.SmoothStep (stscvg.alpha, 0, tm*3);
		}
	}
	public void StatusOpen () {
		tm = 0;
		// sp shows as (spmax-sp)*100 in three digits, so spmax 1 and sp 0.25 give "075/100"; COST
		// with blzp 0.2, ap 1 and skl_n[13] at 0 is 30.
		naiyo.text = "¥ " + als.plrhp + " / " + als.plrhp_max + "\n$ " +((als.spmax-als.sp*1f)*100).ToString("000")+"/"+((als.spmax*100)).ToString("000")+"\n& "+als.eatnum+" / "+als.eatmax+"\n# "+als.krmnum+"\nATK " + (als.ap+1) + "\nCOST " + Mathf.RoundToInt ((als.blzp + als.ap * 0.1f) * 100 * (1f-als.skl_n[13]));
		if(!stopn){
			bs.Sounds (6);
			stopn = true;
			muki.localScale = new Vector3 (0.55f, -0.55f, 0.55f);
		}else{
			bs.Sounds (2);
			stopn = false;
			muki.localScale = new Vector3 (0.55f, 0.55f, 0.55f);
		}
	}
}

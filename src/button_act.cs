/*
 * Repeatedly eases the target object's anchored y from 10 to -10 and its image alpha from 1 to 0,
 * restarting once y reaches -10.
 */
using UnityEngine;
using UnityEngine.UI;

public class button_act : MonoBehaviour {

	public GameObject gb;
	Image img;
	public Text tex;
	RectTransform rct;
	float yp;
	float ap;
	float tm;

	void Awake () {
		img = gb.GetComponent<Image> ();
		rct = gb.GetComponent<RectTransform> ();
	}
	void Update () {
		tm+=Time.deltaTime*1.4f;
		rct.anchoredPosition = new Vector2 (0, yp);
		img.color = new Vector4 (1, 1, 1, ap);
		ap = Mathf.SmoothStep (1, 0, tm);
		yp = Mathf.SmoothStep (10, -10, tm);
		if (yp <= -10)
			tm = 0;
	}
}

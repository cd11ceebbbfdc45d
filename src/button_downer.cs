/*
 * Each frame sets local y to -1.5 when both flags from PosiChanger and PosiChanger2 are true,
 * otherwise to 1.0.
 */
using UnityEngine;

public class button_downer : MonoBehaviour {

	RectTransform trans;
	float ooo;
	RectTransformUtility re;
	bool ichi;
	bool ni;
	void Start () {
		ooo = 1;
		trans = GetComponent<RectTransform> ();
	}

	void Update () {
		if (ichi && ni)
		{
			trans.localPosition = new Vector3 (0, -1.5f, 0);
		}
		else
		{
			trans.localPosition = new Vector3 (0, 1.0f, 0);
		}
	}

	public void PosiChanger(bool dow){
		ichi=dow;
	}
	public void PosiChanger2(bool dow){
		ni=dow;
	}
}

/*
 * Animates pause-menu choices: a button release picks index 2, 1 or 0 and starts Looper, which
 * widens that item's highlight and then blinks its text in the second font. OnEnable, Close and
 * c_cls reset all three items to the first font and zero width.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class pause_texact : MonoBehaviour {
	public Text[] texs;
	public Font[] ff;
	public RectTransform[] res;
	int actnum;
	[SerializeField]
	Animator anim;

	void OnEnable () {
		for (int a = 0; a < 3; a++) {
			texs [a].font = ff [0];
			res [a].sizeDelta = new Vector2 (0, 30);
		}
		anim.Play("slot_motion", 0);
	}
	
	void Update () {
		if (UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("res")) {
			actnum = 2;
			StartCoroutine (Looper (actnum));
		}else if (UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("ret")) {
			actnum = 1;
			StartCoroutine (Looper (actnum));
		}else if (UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("bac")) {
			actnum = 0;
			StartCoroutine (Looper (actnum));
		}else if (UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("c_cls")) {
			for (int a = 0; a < 3; a++) {
				texs [a].font = ff [0];
				res [a].sizeDelta = new Vector2 (0, 30);
			}
		}
	}
	public void Close(){
		for (int a = 0; a < 3; a++) {
			texs [a].font = ff [0];
			res [a].sizeDelta = new Vector2 (0, 30);
		}
	}

	IEnumerator Looper (int actnum) {
		while (true) {
			// Over 8 frames the highlight grows by 130/7 per step, about 18.6, and reaches 130 on
			// the last; the three inner repeats only redraw a random alpha.
			for (int a = 0; a < 8; a++) {
				for (int i = 0; i < 3; i++) {
					float alpha = UnityEngine.Random.Range (0.6f, 0.8f);
					texs [actnum].color = new Vector4 (175f / 255f, 209f / 255f, 255f / 255f, alpha);
					res [actnum].sizeDelta = new Vector2 (130f / 7f * a * 1, 30);
				}
				for (int i = 0; i < 1; i++) {
					yield return new WaitForEndOfFrame ();
				}
			}
			texs [actnum].font = ff [1];
			for (int a = 0; a < 8; a++) {
				// Alpha alternates between 0 and 0.6, each held for two frames, and ends at 0.6.
				texs [actnum].color = new Vector4 (175f / 255f, 209f / 255f, 255f / 255f, a % 2 * 0.6f);
				for (int i = 0; i < 2; i++) {
					yield return new WaitForEndOfFrame ();
				}
			}
			StopCoroutine ("Looper");
			yield break;
		}
	}
}

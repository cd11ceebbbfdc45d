/*
 * Fades the title in and out. booler starts a fade-in that raises sprite and canvas alpha by 2 per
 * second, so it takes half a second; at full alpha it starts the Acter flicker and makes the
 * canvas interactive. GameStart or the "game" button sets the animator's op flag, stops the
 * flicker and starts the fade-out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class title_act : MonoBehaviour {
	public SpriteRenderer spr;
	bool act;
	bool st;
	float t;
	Vector4 cl;
	Animator animator;
	public CanvasGroup cv;
	Vector4 col;
	[SerializeField]
	starter str;
	[SerializeField]
	GameObject awa;

	void Awake(){
		animator = GetComponent (typeof(Animator)) as Animator;
		act = false;
		st = false;
		t = 0;
		cl = spr.color;
		cv.alpha = 0;
		cv.interactable = false;
		// When str.adp is 45 or more and a true end is stored, the alternate opening plays and awa
		// is hidden.
		if (str.adp >= 45 && PlayerPrefs.GetInt ("trueend") >= 1) {
			animator.Play ("Base Layer.opening_another",-1,0f);
			awa.SetActive (false);
		}
	}

	void Update () {
		if (act) {
			t += Time.deltaTime*2;
			spr.color = new Vector4 (cl.x, cl.y, cl.z, t);
			cv.alpha = t;
			if (t >= 1) {
				StartCoroutine ("Acter");
				act = false;
				cv.interactable = true;
			}
		} else if (st == true) {
            cv.interactable = false;
            // t keeps falling each frame while fading out; nothing here clamps it.
            t -= Time.deltaTime*2;
			spr.color = new Vector4 (cl.x, cl.y, cl.z, t);
			cv.alpha = t;
		}
		if (UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("game")) {
			animator.SetBool ("op", true);
			StopCoroutine ("Acter");
			act = false;
			st = true;
		}
	}
	public void GameStart(){
		animator.SetBool ("op", true);
		StopCoroutine ("Acter");
		act = false;
		st = true;
	}

	public void booler(){
		act = true;
		t = 0;
	}
		IEnumerator Acter (){
		while (true) {
			spr.color = new Vector4 (cl.x, cl.y, cl.z, Random.Range (0.9f, 1.0f));
			yield return new WaitForSeconds (0.02f);
		}
	}
}

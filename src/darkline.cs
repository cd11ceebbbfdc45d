/*
 * Drives a darkness line that follows the camera and kills the player when als.dark_y reaches 2,
 * by setting als.plrhp to 0. Update eases dark_y toward adb, pulls it back while the player moves
 * upward fast, positions the line and shows the distance. Looper flickers the text and nine
 * sprites. Once als.lvl reaches 3, remover fades everything out, activates the mask and dark
 * camera, calls ggh.lvdrek and disables itself.
 */
using UnityEngine;
using System.Collections;

public class darkline : MonoBehaviour {

	public Transform cam;
	public float adb;

	public SpriteRenderer[] sprs;

	[SerializeField]
	private TextMesh tex;

	[SerializeField]
	private GameObject dt;

	private bool act;

	[SerializeField]
	private GameObject mask_point;
	[SerializeField]
	private GameObject dark_cam;

	[SerializeField]
	private guage_actheat ggh;

	void Awake()
	{
		als.dark_y = 0;
		act = false;
	}
	void OnEnable()
	{
		als.dark_y = 0;
		dt.SetActive (true);
		StartCoroutine ("Looper");
	}
	void Update()
	{
		if (Time.timeScale > 0) {
			if (als.pow.y > 20&&als.plrm.move) {
				// Each SmoothStep call moves dark_y by a fixed fraction of the gap, about 0.00024
				// for t 0.009 and 0.0003 for 0.01. The change is therefore per frame, not per
				// second.
				als.dark_y = Mathf.SmoothStep (als.dark_y, -adb, 0.009f);
			}

			als.dark_y = Mathf.SmoothStep (als.dark_y, adb, 0.01f);
			// Keeps dark_y within 0..2. Reaching 2 sets the player's hp to 0.
			if (als.dark_y < 0) {
				als.dark_y = 0; 
			} else if (als.dark_y >= 2) {
				als.dark_y = 2;
				als.plrhp = 0;
			}
			if (als.lvl >= 3 && !act) {
				act = true;
				StartCoroutine ("remover");
			} else if (als.lvl < 3 && !act) {
				// For example, adb 5 and dark_y 1 give (5 - 1 - 2) / 0.32 = 6.25, shown as "!
				// 06.25m !".
				tex.text = "! " + ((adb - als.dark_y - 2) / 0.32f).ToString ("00.00") + "m !";
			}

			// The line sits adb + 0.64 above the camera and moves down toward it as dark_y grows.
			transform.position = new Vector3 (0, cam.transform.position.y + adb - als.dark_y + 0.64f, 0);
		}
	}

	IEnumerator remover()
	{
		while (true) {

			for (int i = 0; i < 20; i++) {
				tex.text = "! OUT OF RANGE !";
				tex.color = new Vector4 (tex.color.r, tex.color.g, tex.color.b, Random.Range(0.5f,0.9f));
				yield return new WaitForSeconds (0.04f);
			}
			StopCoroutine ("Looper");
			yield return null;
			tex.text = "! OUT OF RANGE !";
			// a runs from 0 to 10, fading the alpha from 1 to 0 in steps of 0.1 every 0.05 s. sprs
			// must hold at least nine entries.
			for (int a = 0; a <= 10; a++) {
				tex.color = new Vector4 (tex.color.r, tex.color.g, tex.color.b, 1 - a * 0.1f);
				for (int i = 0; i < 9; i++) {
					sprs [i].color = new Vector4 (0, 0, 0, 1-a * 0.1f);
				}
				yield return new WaitForSeconds (0.05f);
			}
			yield return new WaitForSeconds (2);
			mask_point.SetActive (true);
			dark_cam.SetActive (true);
			ggh.lvdrek ();
			dt.SetActive (false);
			gameObject.SetActive (false);


			yield return null;
			StopCoroutine ("remover");
			yield return null;
		}
	}

	IEnumerator Looper()
	{
		while (true) {
			float ac = Random.Range (0.6f, 0.7f);
			tex.color = new Vector4 (tex.color.r, tex.color.g, tex.color.b, Random.Range(0.5f,0.9f));
			for (int i = 0; i < 9; i++) {
				sprs [i].color = new Vector4 (0, 0, 0, ac);
			}
			yield return new WaitForSeconds (0.03f);
		}
	}
}

/*
 * Ends a run: Recorded turns the run's figures from the shared als state into scores, raises the
 * stored bests, adds to the running totals in PlayerPrefs and saves. The Acter coroutine counts
 * the shown figures up frame by frame into anum, and Update copies anum into the labels each
 * frame. Acter sets act, after which each mouse release counts as a tap; a third tap jumps every
 * label to its final value and enables the panel. Strtrec writes the final values at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class go_panel : MonoBehaviour {
	public Text[] tes;
	public CanvasGroup cvg;
	int touchs;
	/// <summary>
	/// scs holds karma, distance, kills, best combo and g_slmn in that order; anum holds their
	/// animated counterparts at the same indexes.
	/// </summary>
	int[] scs;
	int pastkrm;
	int[] anum;
	bool act;
	/// <summary>
	/// Bests are read once in Awake (max level, kills, combo, distance), so Recorded compares
	/// against these and not against values stored later.
	/// </summary>
	int[] zenaki; 
	[SerializeField]
	record rec;
	public bool ender;
	public GameObject endob;

	void Awake () {
		scs = new int[5];
		anum = new int[5];
		act = false;
		zenaki = new int[5];
		zenaki [0] = PlayerPrefs.GetInt ("maxlv");
		zenaki [1] = PlayerPrefs.GetInt ("kills");
		zenaki [2] = PlayerPrefs.GetInt ("macombb");
		zenaki [3] = PlayerPrefs.GetInt ("maxdst");
		if (ender) {
			endob.SetActive (false);
		}
	}

	public void Recorded(){
		touchs = 0;
		cvg.interactable = false;
		cvg.blocksRaycasts = true;
		cvg.alpha = 0;
		scs [0] = als.krmnum;
		scs [1] = (int)als.dstc;
		// Kills are the sum of the 40 entries of als.kills.
		for (int a = 0; a < 40; a++) {
			scs [2] += als.kills [a];
		}
		scs [3] = (int)als.maxcb;
		scs [4] = als.g_slmn;
		if (zenaki [0] < als.lvl) {
			PlayerPrefs.SetInt ("maxlv", als.lvl);
		}
		pastkrm = PlayerPrefs.GetInt ("karma");
		tes [0].text = scs [0]+" < "+pastkrm;
		PlayerPrefs.SetInt ("karma", scs [0] + pastkrm);
		PlayerPrefs.SetInt ("allkarma", PlayerPrefs.GetInt ("allkarma") + scs [0]);
		als.alkrm = PlayerPrefs.GetInt ("karma");
		if (zenaki [1] < scs [2]) {
			PlayerPrefs.SetInt ("kills", scs [2]);
		}
		PlayerPrefs.SetInt ("allkills", PlayerPrefs.GetInt ("allkills") + scs [2]);
		if (zenaki [2] < scs [3]) {
			PlayerPrefs.SetInt ("macombb", scs [3]);
		}
		if (zenaki [3] < scs [1]) {
			PlayerPrefs.SetInt ("maxdst", scs [1]);
		}
		PlayerPrefs.SetInt ("alldst", PlayerPrefs.GetInt ("alldst") + scs [1]);
		rec.recording ();
		PlayerPrefs.Save ();
	}

	public void Strtrec(){
		// The integer addition happens before the string join, so stored karma 10 and earned 3
		// show "13".
		tes [0].text = pastkrm+scs [0] + "";
		tes [1].text = scs [1] + "m";
		tes [2].text = scs [2] + "";
		tes [3].text = scs [3] + "";
	}

	void Update () {
		if (als.ending) {
			return;
		}
		if (Input.GetMouseButtonUp (0) && act == true) {
			touchs++;
		}
		if (touchs > 2) {
			tes [0].text = (pastkrm+scs [0]) + "";
			tes [1].text = scs [1] + "m";
			tes [2].text = scs [2] + "";
			tes [3].text = scs [3] + "";
			cvg.interactable = true;
		} else {
			tes [1].text = anum [1] + "m";
			tes [2].text = anum [2] + "";
			tes [3].text = anum [3] + "";
		}
	}

	IEnumerator Acter(){
		while (true) {
			act = true;
			int a=0;
			// Each frame moves one point of karma from earned to stored: with 3 earned and 10
			// stored the label reads "3 < 10", "2 < 11", "1 < 12", "0 < 13", then "13".
			while (a <= scs [0]) {
				anum [0] = scs [0] - a;
				tes [0].text = anum [0] + " < " + (a + pastkrm);
				yield return new WaitForEndOfFrame ();
				a++;
			}
			tes [0].text = (pastkrm+scs [0]) + "";
			a=0;
			// Distance rises by tens and the remainder is added afterwards: 57 shows 0, 10, up to
			// 50, then 57.
			while (a <= scs [1] / 10) {
				anum [1] = a * 10;
				yield return new WaitForEndOfFrame ();
				a++;
			}
			anum [1] += scs [1] % 10;
			yield return new WaitForEndOfFrame ();
			a=0;
			while (a <= scs [2] / 10) {
				anum [2] = a * 10;
				yield return new WaitForEndOfFrame ();
				a++;
			}
			anum [2] += scs [2] % 10;
			yield return new WaitForEndOfFrame ();
			a=0;
			while (a <= scs [3]) {
				anum [3] = a;
				yield return new WaitForEndOfFrame ();
				a++;
			}
			a=0;
			// Counts toward g_slmn in its own sign, one step per frame.
			while (a <= Mathf.Abs(scs [4])) {
				anum [4] = a * (int)Mathf.Sign (scs [4]);
				yield return new WaitForEndOfFrame ();
				a++;
			}
			cvg.interactable = true;
			StopCoroutine ("Acter");
			yield return null;
		}
	}
}

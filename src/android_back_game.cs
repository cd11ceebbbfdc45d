/*
 * Handles Escape during play while the player is alive and the game is not ending. When pse.stoper
 * is set, it calls prs.ExitBtn and shp.CloseBurron. Otherwise num tracks the open layer: 0 none, 1
 * pause, 2 hate, 3 pat with minipa. Each press closes the top layer, or opens the pause menu from
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class android_back_game : MonoBehaviour 
{
	pause pse;
	[SerializeField]
	panelmover pan;
	[SerializeField]
	panelmover minipa;
	[SerializeField]
	button_sounds btss;
	[SerializeField]
	hatena hate;
	[SerializeField]
	pause_texact pat;
	[SerializeField]
	shop shp;
	[SerializeField]
	pray_sys prs;
	int num;
	public GameObject doc;

	/// <summary>
	/// Overwrites the serialized shp and prs with components found on the object tagged shop.
	/// </summary>
	void Awake(){
		num = 0;
		GameObject go = GameObject.FindGameObjectWithTag ("shop");
		shp = go.GetComponent<shop>();
		prs = go.GetComponent<pray_sys>();
		pse = GameObject.FindGameObjectWithTag ("system").GetComponent<pause>();
	}
	/// <summary>
	/// Lets UI code record which layer is open, so the next Escape closes that layer.
	/// </summary>
	public void NowNumber(int i){
		num = i; 
	}
	void Update () {
		if (als.plrhp > 0 && pse.stoper && !als.ending && Input.GetKeyDown(KeyCode.Escape)) {
			prs.ExitBtn ();
			shp.CloseBurron ();
			btss.Sounds (2);
		} else if (als.plrhp > 0 && !pse.stoper && !als.ending && Input.GetKeyDown (KeyCode.Escape)) {
			if (pse.pnow && num == 1) {
				pse.pnow = false;
				Time.timeScale = 1;
				btss.Sounds (2);
				num = 0;
				pan.animator.SetBool ("open", false);
			} else if (!pse.pnow && num == 0) {
				num = 1;
				pse.PauseAct ();
				btss.Sounds (3);
			} else if (pse.pnow && num == 2) {
				hate.Closer ();
				num = 1;
				btss.Sounds (2);
			} else if (pse.pnow && num == 3) {
				pat.Close ();
				minipa.animator.SetBool ("open", false);
				num = 1;
				btss.Sounds (2);
			}
		}
	}
}

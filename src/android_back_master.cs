/*
 * Maps each Escape press to closing the current menu layer. The now field names that layer, and
 * each case steps it back toward 0, for example 4 to 3 to 2 to 1 to 0. At 0, Escape toggles the
 * mini panel and, in the game scene, the pause. Every press plays sound 2, even when now matches
 * no case.
 */
using UnityEngine;

public class android_back_master : MonoBehaviour 
{	
	private android_back_key agk;
	[SerializeField]
	private int now;
	[SerializeField]
	setting_sys setsy;
	[SerializeField]
	panelmover pam;
	[SerializeField]
	menuact mea;
	[SerializeField]
	meorytree met;
	[SerializeField]
	statuser sta;
	[SerializeField]
	hatena staha;
	[SerializeField]
	achvementer acha;
	[SerializeField]
	hatena acha_ha;
	[SerializeField]
	deleter del_ha;
	[SerializeField]
	button_sounds btsd;
	int past;
	void Awake(){
		agk = this.GetComponent<android_back_key>();
	}
	public void NowPage(int i){
		now = i;
	}
	public void ScroolNow(){
		// The guard keeps past from being overwritten with 5 when this is called while already
		// scrolled.
		if (now != 5) {
			past = now;
			now = 5;
		}
	}
	public void ScrolNowCls(){
		now = past;
		past = 0;
	}
	public void Hatena_Yuuzuu(){
		if (now == 8) {
			now = 0;
		} else if (now == 4) {
			now = 3;
		}
	}
	void Update () 
	{		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			btsd.Sounds (2);
			switch (now){
			case 0:
				if(agk.anim.GetBool("open")){
					agk.anim.SetBool("open",false);
				}else{
					agk.anim.SetBool("open",true);
				}
				if(Application.loadedLevelName == "game"){
					agk.pse.PauseAct();
				}
				break;
			case 1:
				pam.animator.SetBool("open",false);
				setsy.Saves();
				now = 0;
				break;
			case 2:
				mea.HelpCloser();
				now = 1;
				break;
			case 3:
				met.close (0);
				now = 2;
				break;
			case 4:
				staha.Closer ();
				now = 3;
				break;
			// Closes the scroll view and returns now to the page saved in past.
			case 5:
				staha.Closer ();
				met.mmrImgCLs ();
				sta.partstoap ();
				ScrolNowCls ();
				break;
			case 6:
				acha.hhh.Closer ();
				now = 2;
				break;
			case 7:
				del_ha.closer ();
				now = 2;
				break;
			case 8:
				staha.Closer ();
				now = 0;
				break;
			}
		}
	}
}

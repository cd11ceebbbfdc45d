/*
 * Holds the mini panel's Animator and, in the game scene, the local pause component; syuryo quits
 * the application and syuryosinai closes the panel.
 */
using UnityEngine;

public class android_back_key : MonoBehaviour 
{
	public pause pse;
	public Animator anim;
	[SerializeField]
	GameObject mini;
	void Awake () {
		anim = mini.GetComponent<Animator>();
		if (Application.loadedLevelName == "game") {
			pse = this.GetComponent<pause>();
		}
	}
	void Update () {
		
	}
	public void syuryo () {
		Application.Quit();
	}
	public void syuryosinai () {
		anim.SetBool("open",false);
	}
}

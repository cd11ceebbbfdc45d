/*
 * When the ret or bac cross-platform button is released, sets the label to a retry or
 * back-to-title prompt: English when als.word is 2, Japanese otherwise.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

public class c_tex : MonoBehaviour {

	public Text tex;
	
	void Update () {
		if(CrossPlatformInputManager.GetButtonUp("ret"))
        {
            if(als.word==2)
            {
                tex.text="Retry?";
            }
           else
            {
                tex.text = "やりなおす?";
            }
        }
		else if(CrossPlatformInputManager.GetButtonUp("bac"))
        {
            if (als.word == 2)
            {
                tex.text = "back to title?";
            }
            else
            {
                tex.text = "タイトルにもどる?";
            }
        }
	}
}

/*
 * Reads nodeact.kasanum once at start; SetUpState ignores its argument and releases the virtual
 * button "buy" plus that number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;

public class btact : MonoBehaviour {

	string num;

	// Use this for initialization
	void Start () {
		num = nodeact.kasanum.ToString();
	}

public void SetUpState(string name){
		name = "buy" + num;
		CrossPlatformInputManager.SetButtonUp(name);
	}
	
}

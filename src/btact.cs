using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;

public class btact : MonoBehaviour {

	string i;

	// Use this for initialization
	void Start () {
		i = nodeact.kasanum.ToString();
	}

public void SetUpState(string name){
		// The name always comes from kasanum as read in Start. For example, 3 gives buy3.
		name = "buy" + i;
		CrossPlatformInputManager.SetButtonUp(name);
	}
	
}

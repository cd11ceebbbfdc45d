using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.EventSystems;

public class buynmer : MonoBehaviour {

	public ButtonHandler bu;
	public GameObject but;
	EventTrigger eve;
	GameObject buto;
	int zan;

	// Use this for initialization
	void Start () {
        bu = but.GetComponent<ButtonHandler>();
        eve = but.GetComponent<EventTrigger>();
		zan = nodeact.kasanum;
		// Releases buy0 whatever kasanum holds. but must carry a ButtonHandler or this throws.
		bu.SetUpState("buy" + 0);
	}
	
	// Update is called once per frame
	void Update () {
	}


}

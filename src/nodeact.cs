/*
 * At start, takes the ButtonHandler from each of three assigned objects and calls SetUpState with
 * "buy0", with "equip" plus kasanum and with "equiped" plus kasanum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.EventSystems;

public class nodeact : MonoBehaviour {

	
	public ButtonHandler bu;
	public ButtonHandler eq;
	public ButtonHandler ed;
	public GameObject but;
	public GameObject eqn;
	public GameObject end;
	public EventTrigger eve;
	GameObject buto;
	int zan;
	public string name;
	/// <summary>
	/// Static and shared: this class and btact read it only in Start, so it must be set before
	/// those components start.
	/// </summary>
	public static int kasanum;
	public PointerEventData even;

	// Use this for initialization
	void Start () {
        bu = but.GetComponent<ButtonHandler>();
		eq = eqn.GetComponent<ButtonHandler>();
		ed = end.GetComponent<ButtonHandler>();
        eve = but.GetComponentInChildren<EventTrigger>();
		zan = kasanum;
		name = "buy0";
		// The buy handler always gets "buy0", whatever kasanum holds.
		bu.SetUpState(name);
		eq.SetUpState("equip" + zan);
		ed.SetUpState("equiped" + zan);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

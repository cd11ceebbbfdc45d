using UnityEngine;

/// <summary>
/// Holds sprites, body and timer fields but has no behaviour.
/// </summary>
public class hand_hollow : MonoBehaviour {

	private SpriteRenderer spr;
	public Sprite[] sss;

	private Rigidbody2D  rgd;

	private float tm;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class se_contollrer : MonoBehaviour {

	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();	
	}
	
	// Update is called once per frame
	void Update () {
		// Volume is 1 + semax, reapplied every frame. For example, semax -0.5 gives 0.5.
		audio.volume = 1.0f * (1.0f + als.semax);
	}
}

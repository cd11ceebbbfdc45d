using UnityEngine;

public class posichanger : MonoBehaviour {

	public GameObject player;
	private float xposi;
	public float genkai;
	public float kaisi;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("player");
	}
	
	// Update is called once per frame
	void Update () {
		xposi = transform.position.x - player.transform.position.x;

		// When the object falls genkai or less to the right of the player, it jumps to kaisi past
		// the player. The two-argument Vector3 resets z to 0.
		if(xposi <= genkai){
			transform.position = new Vector3(kaisi + player.transform.position.x,transform.position.y);
		}
	}
}

/*
 * Added to each room enemy. When the enemy is disabled, it calls HpDowner on the enemy_room tagged
 * "er" and removes itself, so the pooled object is counted only once.
 */
using UnityEngine;

public class er_hp_acter : MonoBehaviour
{

	private enemy_room enr;
	// Use this for initialization
	void Awake () {
		enr = GameObject.FindGameObjectWithTag ("er").GetComponent<enemy_room> ();
	}
	void OnDisable()
	{
		enr.HpDowner ();
		Destroy (GetComponent<er_hp_acter> ());
	}
}

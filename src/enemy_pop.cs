/*
 * Spawns a row or column of enemies when the player first enters this trigger after an enable.
 * Generated stores the enemy index, count and layout. Gene then places each enemy: first a part
 * effect, then the edb.ene prefab 0.06 s later, with 0.1 s before the next.
 */
using UnityEngine;
using System.Collections;

public class enemy_pop : MonoBehaviour {

	private enemyDataBase edb;
	private bool act;

	public GameObject part;
	private BoxCollider2D bxc;

	public int actn;
	public int kaisu;
	public int tayo;
	public Vector3 vec;

	private Vector3 po;

	void Awake()
	{
		edb = GameObject.FindGameObjectWithTag ("system").GetComponent<enemyDataBase> ();
		bxc = GetComponent<BoxCollider2D> ();
	}
	void OnEnable()
	{
		act = false;
		po = Vector3.zero;
		// Negating the world x in the local offset places the trigger centre at world x 0 when the
		// object is unscaled and unrotated.
		bxc.offset = new Vector2 (transform.position.x * -1, -0.32f);
	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if (!act&&c.gameObject.tag == "player") {
			StartCoroutine ("Gene");
			act = true;
		}
	}

	public void Generated(int enemynum,int kaisuu,int tateyoko,Vector3 vector)
	{
		actn = enemynum;
		kaisu = kaisuu;
		tayo = tateyoko;
		vec = vector;
	}

	IEnumerator Gene()
	{
		while (true) {
			for (int i = 0; i < kaisu; i++) {
				
				if (tayo == 1) {
					// Layout 1 spreads enemies along x at (i+1)/(kaisu+1) of vec.x. For example,
					// kaisu 3 gives 0.25, 0.5 and 0.75. The z term puts them at world z -1.4.
					po = transform.position + new Vector3 (vec.x * (((1f*i+1f) / (kaisu*1f+1f))), vec.y, -1.4f - transform.position.z);
				} else if (tayo == 2) {
					// Layout 2 fixes x at vec.x and steps y by i/(kaisu+1). For example, kaisu 3
					// gives 0, 0.25 and 0.5 of vec.y. Other layouts reuse the previous po.
					po = new Vector3 (vec.x, transform.position.y + vec.y * (((1f*i )/ (kaisu + 1))), -1.4f);
				}
				ObjectPool.instance.GetGameObject (part, po, transform.rotation);
				yield return new WaitForSeconds (0.06f);
				ObjectPool.instance.GetGameObject (edb.ene[actn].prf, po, transform.rotation); 
				yield return new WaitForSeconds (0.1f);		
			}
			StopCoroutine ("Gene");
			yield return null;
		}
	}
}

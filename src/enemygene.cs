/*
 * Spawns pooled enemies below the main camera while the camera moves downward. The gene coroutine
 * samples camera height every 0.2 seconds; on a drop of more than 0.03 units it fills deru from
 * the enemyDataBase on the "system" object by level, spawns a random count and waits a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemygene : MonoBehaviour {

	enemyDataBase edb;

	public bool move;

	float past;

	GameObject[] deru;

	int num;

	Transform cam;

	void Awake () {
		als.plrt = transform;
		cam = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		edb = GameObject.FindGameObjectWithTag ("system").GetComponent<enemyDataBase> ();
		deru = new GameObject[5];

    }

	void OnEnable()
	{
		move = false;
	}

	IEnumerator gene()
	{
		while (true) {

			past = cam.position.y;
			yield return new WaitForSeconds(0.2f);

			// move is set when a drop is detected and cleared by the next sample that shows none.
			if (past > cam.position.y+0.03f && !move) {
				move = true;
				switch(als.lvl)
				{
				case 0:
					if (als.dstc > 0) {
						num=Random.Range(0,3);
                        deru[0] = edb.ene[0].prf;
						deru [1] = edb.ene [1].prf;
						deru [2] = edb.ene [2].prf;
						deru [3] = edb.ene [9].prf;
						deru [4] = edb.ene [18].prf;



					}
					break;
				case 1:
					break;
				case 2:
					break;
				}
				// num is 0, 1 or 2, since the int upper bound of Random.Range is exclusive, and
				// keeps its previous value when the level-0 branch does not run.
				for (int i = 0; i < num; i++) {
					// Spawn point: within ±0.96 horizontally, 2.56 ±0.32 below the camera, and 10
					// ahead on z.
					ObjectPool.instance.GetGameObject(deru[Random.Range(0,5)],
						cam.position + new Vector3 (Random.Range (-0.96f, 0.96f), -2.56f + Random.Range (-0.32f, 0.32f), 10), transform.rotation);

				}
				yield return new WaitForSeconds (1f);
			} else {
				move = false;
			}

			yield return null;
		}
	}

	void generater()
	{
		
	}
}

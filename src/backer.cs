/*
 * Sets a sorting order from the pool's stage_back count and, on enable, picks a random sprite from
 * its level's group of three.
 */
using UnityEngine;
using System.Collections.Generic;
public class backer : MonoBehaviour
{
	SpriteRenderer spr;
	[SerializeField]
	Sprite[] sss;
	void Awake () 
	{
		spr = GetComponent<SpriteRenderer>();
		List<GameObject> obj = ObjectPool.instance.pooledGameObjects ["stage_back"];
		// Cycles between -17 and -14; for example, a count of 5 gives 5 % 4 - 17 = -16.
		spr.sortingOrder = obj.Count % 4 - 17;
	}
	void OnEnable () 
	{
		int i = (als.lvl > 3)? 3 : als.lvl;
		int j = Random.Range(0, 3) + (i*3);
		spr.sprite = sss [j]; 
	}
}

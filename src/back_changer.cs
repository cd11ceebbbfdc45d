/*
 * On enable, picks sprite als.lvl from sss, capping the index at 3.
 */
using UnityEngine;

public class back_changer : MonoBehaviour
{
	SpriteRenderer spr;
	[SerializeField]
	Sprite[] sss;
	void Awake () 
	{
		spr = GetComponent<SpriteRenderer>();
	}
	void OnEnable () 
	{
		int i = (als.lvl >= 3)? 3 : als.lvl;
		spr.sprite = sss[i];
	}
}

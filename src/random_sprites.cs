/*
 * Swaps in a random sprite from the first num entries of imgs every stop seconds, for as long as
 * the object stays enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class random_sprites : MonoBehaviour {
	
	public Sprite[] imgs;
	SpriteRenderer spr;
	public int num;
	public float stop;
	 int rand;
	 void OnEnable () {
		spr = GetComponent<SpriteRenderer>();
		StartCoroutine("SprRandom");
	}
	
	IEnumerator SprRandom(){
		while(true){
			for(int i=0;i<1;i++){
				// The upper bound is exclusive, so num must not exceed imgs.Length.
				rand = UnityEngine.Random.Range(0,num);
				spr.sprite = imgs[rand];
				yield return new WaitForSeconds(stop);
			}
		}
	}
}

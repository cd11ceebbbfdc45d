/*
 * Cycles the sprite through sss[0..counter], showing each for waittime seconds. If lightact is
 * set, the light brightens and then dims along the way, and after each full pass the object goes
 * back to the pool when dest is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spriteanim : MonoBehaviour {
	public Sprite[] sss;
	private SpriteRenderer spr;
	public int counter;
	public float waittime;
	public Light hikari;
	private Light lig;
	public bool lightact;
	public bool dest;

	void OnEnable () {
		spr = GetComponent<SpriteRenderer>();
		lig = GetComponent<Light>();
		StartCoroutine("SprAnim");
	}

	void Update () {

	}

	private IEnumerator SprAnim(){
		while(true){
			var wait = new WaitForSeconds(waittime);
			// counter is inclusive, so sss needs at least counter + 1 sprites.
			for(int i = 0 ; i <= counter ; i++){
				spr.sprite = sss[i];
				yield return wait;
				if(lightact){
					if(i <= 4){
						hikari.intensity = 3.0f + i * 0.2f;
					}else if(i > 4){
						// Intensity peaks at 3.8 at i 4, and i 6 gives 3.4; it is set after the
						// wait, so it changes as the next sprite appears.
						hikari.intensity = 3.8f - (i - 4) * 0.2f;
					}
				}
			}
			if(dest){
				ObjectPool.instance.ReleaseGameObject(gameObject);
			}

		}
	}
}

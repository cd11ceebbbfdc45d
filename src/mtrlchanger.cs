/*
 * At start, when als.karui is 1, sets the material of the SpriteRenderer, or of the Image if sp_im
 * is set, to nrm.
 */
using UnityEngine;
using UnityEngine.UI;

public class mtrlchanger : MonoBehaviour {

	public Material lgt;
	public Material nrm;
	private SpriteRenderer spr;
	private Image img;
	public bool sp_im;

	void Start () {

		if(als.karui == 1){
			if(!sp_im){
				spr = GetComponent<SpriteRenderer>();
				spr.material = nrm;
			}else if(sp_im){
				img = GetComponent<Image>();
				img.material = nrm;
			}
		}else if(als.karui == 0){

		}
	}
}

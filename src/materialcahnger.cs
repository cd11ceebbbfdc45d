/*
 * On wake, gives the SpriteRenderer the nrm material when als.shd is nonzero and the sht material
 * when it is zero.
 */
using UnityEngine;

public class materialcahnger : MonoBehaviour {

    public Material sht;
    public Material nrm;

    SpriteRenderer spr;

	// Use this for initialization
	void Awake () {
        spr = GetComponent<SpriteRenderer>();
        if (als.shd != 0)
        {
            spr.material = nrm;
        }
        else
        {
            spr.material = sht;
        }
	}

    
}

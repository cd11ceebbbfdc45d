/*
 * Shows a particle effect at full alpha on enable. After one second it blinks the renderer 13
 * times, 0.03 seconds apart, and hands the object back to ObjectPool.
 */
using UnityEngine;
using System.Collections;

public class part_act : MonoBehaviour
{
    private ParticleSystem prs;
    private Renderer ren;

    void Awake()
    {
        ren = GetComponent<Renderer>();
        prs = GetComponent<ParticleSystem> ();
    }

    void OnEnable ()
	{
	ren.enabled=true ;
	StartCoroutine ("StoneActive");
        prs.startColor = new Vector4(prs.startColor.r,prs.startColor.g,prs.startColor.b,1);
	}


	IEnumerator StoneActive ()
	{
 		while (true)
 		{
  			yield return new WaitForSeconds (1f);
  			// An odd number of toggles leaves the renderer off at release.
  			for (int i = 0; i < 13; i++) {
   				ren.enabled = !ren.enabled;
   				yield return new WaitForSeconds (0.03f);
  			}

  			ObjectPool.instance.ReleaseGameObject (gameObject);
  			yield return null;
 		}
	}
}

/*
 * Emits pooled objects, each from a random prefab in awa, at random intervals, pushed along the
 * facing given by the x scale.
 */
using UnityEngine;
using System.Collections;

public class propera : MonoBehaviour
{
    public GameObject[] awa;
    [SerializeField]
    float wm;
    float xp;
    float yp;
    float hou;
 
    void Awake ()
	   {
     	    SpriteRenderer spr = GetComponent<SpriteRenderer> ();
     	    xp = spr.bounds.size.x;
     	    yp = spr.bounds.size.y * 0.8f;
	   }

	   void OnEnable ()
	   {
 		      hou = transform.localScale.x;
 		      StartCoroutine ("Looper");
	   }

	   IEnumerator Looper ()
	   {
 		      while (true) {
  			      // dy spans the middle 80 percent of the sprite height measured in Awake. Each
  			      // spawn needs a Rigidbody2D and gets an x speed equal to the current x scale,
  			      // which Update refreshes.
  			      float dy = Random.Range (-yp / 2f, yp / 2f);
  			      GameObject ge = ObjectPool.instance.GetGameObject (awa [Random.Range (0, awa.Length)], transform.position + new Vector3 (0.29f * hou, dy, 0), transform.rotation);
  			      ge.GetComponent<Rigidbody2D> ().velocity = new Vector2 (1, 0) * hou;
  			      yield return new WaitForSeconds (Random.Range (0.07f, wm));
 		      }
	   }

    void Update()
    {
	   hou = transform.localScale.x;
    }
}

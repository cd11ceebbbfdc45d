/*
 * Spawns num pooled orbiters evenly around this object, each with a particle line joining it to
 * the centre, and spins them every frame. ReStart builds the Spinel list a frame after enabling
 * and sets act. SoulLine then moves every entry. Leaving a destroyarea trigger returns all
 * orbiters and lines to the pool and empties the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class spiner : MonoBehaviour
{

    [System.Serializable]
    public class Spinel
    {
        public GameObject obj;
        public ParticleSystem slpl;
        public GameObject line;


        public Spinel(GameObject g, GameObject ln, ParticleSystem n)
        {
            obj = g;
            line = ln;
            slpl = n;
        }
    }

    bool act;
    public float angle;
    public GameObject[] sub;
    public GameObject main;
    public GameObject sl;
    public float xp;
    public float yp;
    public int num;
    public float p;
    public float startpos;
    public float nega;

    public List<Spinel> ll = new List<Spinel>();

    void OnEnable()
    {
	//scスタート
	act=false;
	StartCoroutine("ReStart");
    }

    IEnumerator ReStart()
    {	
	yield return new WaitForEndOfFrame();
       for (int i = 0; i < num; i++)
       {
        // 360 / num is integer division: with num 7 the spacing is 51 degrees, leaving a 54 degree
        // gap after the last orbiter. yp is the radius.
        Vector3 vec = Gp(i * (360 / num) + startpos, yp);
        GameObject ob = ObjectPool.instance.GetGameObject(main, transform.position + vec, transform.rotation);
        GameObject ss = ObjectPool.instance.GetGameObject(sl, transform.position + vec, transform.rotation);
        ParticleSystem ps = ss.GetComponent<ParticleSystem>();
        ll.Add(new Spinel(ob, ss, ps));
        transform.localScale = new Vector3(1*nega, 1, 1);
        // act is set inside the loop, so with num 0 nothing ever spins.
        act = true;
       }
       StopCoroutine("ReStart");
    }

    void Update(){
	if(act){	SoulLine();	}
    }

    void SoulLine()
    {
        foreach (Spinel n in ll)
        {
            ParticleSystem.ShapeModule psd = n.slpl.shape;
            // Turns at angle·nega·80 degrees per second, for example 80 for angle 1. The Rotate
            // below cancels the turn of the orbiter's own orientation.
            n.obj.transform.RotateAround(transform.position, Vector3.forward * p, angle*nega*Time.deltaTime*80);
            n.obj.transform.Rotate(-Vector3.forward * p, angle*nega*Time.deltaTime*80);
            n.line.transform.position = Vector3.Lerp(transform.position, n.obj.transform.position, 0.5f);
            // The line sits midway, and its particle shape radius is 40 percent of the current
            // distance.
            psd.radius = Vector3.Distance(transform.position, n.obj.transform.position) * 0.4f;
            n.line.transform.LookAt2D(n.obj.transform,Vector2.left);
        }
    }



    /// <summary>
    /// Converts an angle in degrees and a radius to an x/y offset: Gp(90, 2) gives about (0, 2, 0).
    /// </summary>
    public Vector3 Gp(float angle, float radius)
    {
        float x = Mathf.Cos(angle * Mathf.Deg2Rad) * radius;
        float y = Mathf.Sin(angle * Mathf.Deg2Rad) * radius;
        return new Vector3(x, y, 0);
    }


    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "destroyarea")
        {
            foreach (Spinel n in ll)
            {
                ObjectPool.instance.ReleaseGameObject(n.obj);
                ObjectPool.instance.ReleaseGameObject(n.line);
            }
            ll.Clear();
        }
    }
}

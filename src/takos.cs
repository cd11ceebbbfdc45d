/*
 * Bobs along y. Each cycle takes a random offset in [`min`, `max`] and anchors it to the current
 * y. It then shrinks the offset by 0.8 every `stop` seconds for `num` steps. Update keeps easing
 * the object toward that anchor plus the offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class takos : MonoBehaviour
{
    public int num;
    public float min;
    public float max;
    public float stop;
    float yp;
    float posi;
    float yg;

    private void OnEnable()
    {
        posi = Random.Range(min, max);
        StartCoroutine("SprRandom");
    }


    private void Update()
    {
        // SmoothStep with `Time.deltaTime` as its t moves only a small share of the gap each
        // frame, so the motion trails the target smoothly.
        transform.position = new Vector2(transform.position.x, Mathf.SmoothStep(transform.position.y, yg + yp, Time.deltaTime));
    }

    IEnumerator SprRandom()
    {
        while (true)
        {
         
            posi = Random.Range(min, max);
            yp = posi;
            yg = transform.position.y;
            for (int i = 0; i < num; i++)
            {
                
                // This runs before the first wait, so the first target is 0.8 × the offset. With
                // an offset of 1 and `num` = 3, the targets are 0.8, 0.64 and 0.512.
                yp *= 0.8f;
               yield return new WaitForSeconds(stop);
            }





        }

    }


}

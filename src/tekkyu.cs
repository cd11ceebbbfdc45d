/*
 * Alternates between a rest phase and a lunge phase, each lasting `wait` seconds. Moving zeroes
 * the motion, waits, then picks a horizontal pattern. Update eases the force for the current
 * pattern from `atai` down to 0 in about a third of a second. FixedUpdate adds that force to the
 * velocity each physics step. A wall trigger mirrors horizontal pushes through `muki`.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class tekkyu : MonoBehaviour
{
    [SerializeField] float pow;
    [SerializeField] float hou;
    [SerializeField] float atai;
    [SerializeField] float wait;
    float muki;
    int ptn;
    float plrx;
    float tm;
    Rigidbody2D rgd;

    private void Awake()
    {
        rgd = GetComponent<Rigidbody2D>();
    }

    private void OnEnable()
    {
        tm = 0;
        muki = 1;
        StartCoroutine("Moving");
    }


    private void Update()
    {
        plrx = als.plrt.position.x;
        // `tm` grows by 3 per second, so SmoothStep's t goes from 0 to 1 in 1/3 s.
        tm += Time.deltaTime * 3;
        switch (ptn)
        {
            case 0:
                // During rest, `pow` starts at `atai` and fades to 0, so the velocity zeroed at
                // the start of rest still picks up a short vertical push.
                pow = Mathf.SmoothStep(atai, 0, tm);
                break;
            case 1:
                // Only `hou` is eased in patterns 1 and 2. `pow` stays at the 0 set before the
                // choice, so the lunge is horizontal.
                hou = Mathf.SmoothStep(atai, 0, tm);
                break;
            case 2:
                hou = Mathf.SmoothStep(-atai, 0, tm);
                break;
        }
    }

    private void FixedUpdate()
    {

        // Force accumulates into velocity; muki flips sign on each wall contact to mirror
        // horizontal pushes.
        rgd.velocity += new Vector2(hou * muki, pow)*Time.fixedDeltaTime;
        rgd.position = new Vector3(rgd.position.x, rgd.position.y, 0);
    }


    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "wall")
        {
            muki *= -1;
        }
    }

    





    IEnumerator Moving()
    {
        while (true)
        {
            hou = 0;
            pow = 0;
            rgd.velocity = Vector2.zero;
            ptn = 0;
            tm = 0;
            
            yield return new WaitForSeconds(wait);

            hou = 0;
            pow = 0;
            rgd.velocity = Vector2.zero;
            // Clears any wall flip from the last lunge, so the chosen direction is applied as is.
            muki = 1;
            int rand = Random.Range(0, 100);
            if (plrx > transform.position.x)
            {
                // With a positive `atai`, pattern 1 pushes right and pattern 2 pushes left. Either
                // way, 75 of 100 rolls head toward the player's last sampled x and 25 head away.
                if(rand < 75)
                {
                    ptn = 1;
                }
                else
                {
                    ptn = 2;
                }
            }
            else
            {
                if (rand < 75)
                {
                    ptn = 2;
                }
                else
                {
                    ptn = 1;
                }
            }
            // Restarting `tm` makes the lunge force begin at full `atai`.
            tm = 0;
            yield return new WaitForSeconds(wait);
        }
        
    }

   

   
}

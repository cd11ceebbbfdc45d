/*
 * Moves this object and four obs transforms out from an anchor toward a sampled target point and
 * back. Act cycles actnum: 0 for two seconds while the sprite faces als.plrt, then it samples that
 * position into kari; 1 for 0.2 s while powp grows; 3 for one second holding still; and 2 for one
 * second while powp shrinks toward 0.
 */
using UnityEngine;
using System.Collections;

public class negar : MonoBehaviour {
    Vector3 po;
    Vector3 re;
    [SerializeField]
    Transform[] obs;
    [SerializeField]
    float posi;

    int actnum;

    float powp;
    Vector3 kari;

    void OnEnable()
    {
        // Anchor for the whole chain, taken at the position held when enabled.
        re = transform.position;
        actnum = 0;
        StartCoroutine("Act");
    }
    void Update()
    {
        if (actnum == 0)
        {
            if (transform.position.x >= als.plrt.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

        }
        else if (actnum == 1)
        {
            // At 5 per second for 0.2 s, powp rises by about 1.
            powp += Time.deltaTime * 5;
        }
        else if (actnum == 2)
        {
            powp -= Time.deltaTime * 2;
            if (powp <= 0)
            {
                powp = 0;
            }
        }
        // In state 3 positions are not rewritten, so the chain holds its reach.
        if(actnum != 3)
        {
            // The offset toward kari is capped at posi; the body sits at powp times it and obs at
            // 4/5, 3/5, 2/5 and 1/5 of that, spacing the chain evenly back to re. Before the first
            // sample, kari is zero, but powp is also 0, so everything sits at re.
            po = Vector3.ClampMagnitude((kari) - re, posi);
            transform.position = po * 5 / 5 * powp + re;
            obs[0].position = po * 4 / 5 * powp + re;
            obs[1].position = po * 3 / 5 * powp + re;
            obs[2].position = po * 2 / 5 * powp + re;
            obs[3].position = po / 5 * powp + re;

        }
        if(powp >= 3)
        {
            powp = 3;
        }
    }

    IEnumerator Act()
    {
        while (true)
        {
            actnum = 0;
            yield return new WaitForSeconds(2);
            kari = als.plrt.position;
            yield return null;
            actnum = 1;
            yield return new WaitForSeconds(0.2f);
            actnum = 3;
            yield return new WaitForSeconds(1);
            actnum = 2;
            yield return new WaitForSeconds(1);
            yield return null;
        }
    }
}

/*
 * Stretches the laz object along x from this object to whatever a thin box cast hits, refreshed
 * every frame. Rester waits one frame, mirrors the object by muki and sets act; Update then runs
 * getter.
 */
using UnityEngine;
using System.Collections;

public class lasersite : MonoBehaviour
{
    [SerializeField]
    GameObject laz;
    [SerializeField]
    GameObject core;
    RaycastHit2D hit;
    public LayerMask mask;
    [SerializeField]
    bool isEnable;
    [SerializeField]
    public float muki;
    bool act;

    void getter()
    {
        if (!isEnable)
        {
            return;
        }

        float siz = 0.001f;
        hit = Physics2D.BoxCast(core.transform.position, Vector2.one * siz, 0, transform.right * muki, 3.2f, mask);

        if (hit)
        {
            // The beam sits halfway between this object and the hit object's own position, not the
            // hit point. Its y scale is the x gap divided by 0.32: with this object at x 1 and the
            // hit at 2.28, x is 1.64 and the scale is -4.
            this.laz.transform.position = new Vector3(-(transform.position.x - hit.transform.position.x) / 2 + transform.position.x, transform.position.y, 0);
            this.laz.transform.localScale = new Vector3(1, (transform.position.x - hit.transform.position.x) / 0.32f, 1);
        }
        else
        {
            // With nothing hit, the far end is world x 2.56 times muki.
            this.laz.transform.position = new Vector3(-(transform.position.x - 2.56f * muki) / 2 + transform.position.x, transform.position.y, 0);
            this.laz.transform.localScale = new Vector3(1, (transform.position.x - 2.56f * muki) / 0.32f, 1);
        }
    }

    void OnEnable()
    {
	StartCoroutine("Rester");
    }

    void OnDisable()
    {
	act=false;
    }

    IEnumerator Rester()
    {
		yield return null;
		act = true;
		transform.localScale = new Vector3(muki, 1, 1);
    }

    void Update()
    {
        if (!act)
        {
            return;
        }
        getter();
    }


}

/*
 * Runs a repeating attack cycle in Looper. It mirrors the sprite by which side of als.plrt it is
 * on, plays a four-frame loop twice and flashes seven times, then shows ude, plays its clip and
 * starts a horizontal lunge toward that side while cycling three paired frames four times. Update
 * turns the lunge into movement, easing the speed from pow to zero over one second after tm is
 * reset.
 */
using UnityEngine;
using System.Collections;

public class needle : MonoBehaviour {
    SpriteRenderer spr;
    SpriteRenderer ud_sr;
    [SerializeField]
    Sprite[] sss;
    [SerializeField]
    Sprite[] uds;
    Vector4 col;

    public GameObject ude;
    float timerk;
    float tm;

    [SerializeField]
    float slow;

    float pow;

    float tika;
    AudioSource ads;
    void Awake()
    {
        ads = GetComponent<AudioSource>();
        ud_sr = ude.GetComponent<SpriteRenderer>();
        spr = GetComponent<SpriteRenderer>();
        col = spr.color;
    }

    void OnEnable()
    {
        ude.SetActive(false);
        timerk = 0;
        StartCoroutine("Looper");
    }
    void OnDisable()
    {
        StopCoroutine("Looper");
    }
    void Update()
    {
        tm += Time.deltaTime;
        // SmoothStep(pow,0,tm) is pow at tm=0 and 0 from tm=1 on; e.g. pow -2 at tm 0.5 gives -1
        // unit per second.
        tika = Mathf.SmoothStep(pow, 0, tm);
        transform.position += new Vector3(tika, 0) * Time.deltaTime;

    }

    IEnumerator Looper()
    {
        WaitForSeconds wait = new WaitForSeconds(0.05f);
        while (true)
        {
            // Zeroed so the body stays still during the wind-up.
            pow = 0;
            if (transform.position.x > als.plrt.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            ude.SetActive(false);
            for (int ii = 0; ii < 2; ii++)
            {
                for (var i = 0; i < 4; i++)
                {
                    spr.sprite = sss[i];
                    yield return wait;
                }
            }
            spr.sprite = sss[4];
            for (var i = 0; i < 7; i++)
            {
                // Odd steps add 0.5 to each channel of the original colour and even steps restore
                // it, so after seven steps it ends on col; alpha is forced to 1.
                float dd = (i % 2) * 0.5f;
                spr.color = new Vector4(col.x + dd, col.y + dd, col.z + dd, 1);
                yield return wait;
            }
            
            ude.SetActive(true);
            tm = 0;
            if (transform.position.x > als.plrt.position.x)
            {
                pow = -2;
            }
            else
            {
                pow = 2;
            }
            ads.PlayOneShot(ads.clip);
            for (var i = 0; i < 4; i++)
            {
                // ia 5–7 selects sss[5..7] together with uds[0..2], so each ude frame matches its
                // body frame.
                for (var ia = 5; ia < 8; ia++)
                {
                    spr.sprite = sss[ia];
                    ud_sr.sprite = uds[ia - 5];
                    yield return wait;
                }
            }
        }
    }
}

/*
 * Drives a gauge from static als values. While act is false, each frame sizes a bar and a
 * consumption overlay from sp, spmax and related values, and writes the remaining amount to a Text
 * and a TextMesh, switching to a flickering "LOW BLAZE!" near the limit. Guage_move snapshots the
 * bar width so LateGuage can slide a trailing bar to the new width, and it restarts a vertical
 * squash on cnt. lvdrek turns on a darkening overlay with a lux readout for level 3. Once act is
 * set, the TextMesh shows the random string made in OnEnable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;
using System.Text;
public class guage_actheat : MonoBehaviour
{
    public Text tex;
    public TextMesh tem;
    public Text drklx;
    public Image img;
    public RectTransform img_rct;
    public RectTransform atokara;
    private float atok;
    private float nowp;
    public GameObject shouhi;
    public RectTransform shs_rct;
    private float shs_tm;
    private float shsx;
    [SerializeField]
    private RectTransform cnt;
    private float tm;
    public float lxtm;
    private float yp;
    private Vector4 subc;
    private float noise;
    public SpriteRenderer drk;
    private Vector4 co;
    private float tou;
    public float elp;
    private string spText;
    private bool lv3;
    private Vector4 col;
    public bool act;
    private string bugText;

    private static readonly string passwordChars = "0123456789abcdefghijklmnopqrstuvwxyz";
    /// <summary>
    /// Each of the length characters is drawn on its own from the 36 digits and lowercase letters,
    /// so a length of 0 yields an empty string.
    /// </summary>
    public string GeneratePassword(int length)
    {
        StringBuilder sb = new StringBuilder(length);
        System.Random rand = new System.Random();
        for (int i = 0; i < length; i++)
        {
            int randIndex = rand.Next(passwordChars.Length);
            char randChar = passwordChars[randIndex];
            sb.Append(randChar);
        }

        return sb.ToString();
    }

    private void OnEnable()
    {
        act = false;
        col = tex.color;
        lv3 = false;
        co = drk.color;
        // Starting tm at 2 keeps the squash in Update clamped at scale 1 until Guage_move resets
        // it.
        tm = 2;
        elp = 0;
        tou = 0;
        bugText = GeneratePassword(12);
        Debug.Log("" + bugText);
        drklx.text = string.Empty;
    }

    void Update()
    {
        if (act==false)
        {
            // While paused, the animation and bar sizes freeze, but the clamping and text below
            // still run.
            if (Time.timeScale > 0.0f)
            {
                noise = Random.Range(0, 0.02f);
                tm += 5 * Time.deltaTime;
                lxtm = tm;
                // SmoothStep clamps its third argument. With tm rising 5 per second, the scale
                // eases from 2.5 to 1 in 0.2 s after a reset.
                yp = Mathf.SmoothStep(2.5f, 1, tm);
                cnt.localScale = new Vector3(1, yp, 1);
                // The bar width shrinks as sp rises: with spmax 1 and sp 0.25 it is 615.1 × 0.75 ≈
                // 461.3.
                img_rct.sizeDelta = new Vector2(615.1f * (1 - als.sp / als.spmax) * 1f, 5.7f);
                shs_rct.sizeDelta = new Vector2(615.1f * (((als.blzp) + als.ap * 0.1f) * (1 - als.skl_n[13])) / als.spmax, 8.16f);

                if (lv3 == true) Darkecol();

                if (als.lvl >= 4)
                {
                    // From level 4 the overlay alpha eases back toward 0 each frame instead of
                    // building up.
                    tou = Mathf.SmoothStep(tou, 0, Time.deltaTime * 3f);
                    drk.color = new Vector4(co.x, co.y, co.z, tou);
                }
            }
            if (als.sp >= als.spmax)
            {
                als.sp = als.spmax;
            }
            else if (als.sp <= 0)
            {
                als.sp = 0;
            }
            // noise adds up to 0.02 of jitter to the shown value. For example, spmax 1 and sp 0.5
            // show "050/100" give or take the jitter.
            if (als.haahaa == false && als.sp < als.spmax * 0.95f)
            {
                spText = string.Format("{0:000}/{1:000}", Mathf.Abs((als.spmax - (als.sp + noise) * 1) * 100f), als.spmax * 100f);
                tex.color = col;
                tem.color = new Vector4(0f, 1f, 1f, 120f / 255f);
            }
            else if (als.haahaa == true || als.sp >= als.spmax * 0.95f)
            {
                spText = "LOW BLAZE!";
                // Random.Range with ints excludes 256, so the alpha flickers between 120/255 ≈
                // 0.47 and 1 each frame.
                tex.color = new Vector4(0.83921568627451f, 0.48235294117647f, 0.48235294117647f, 120f / Random.Range(120, 256));
                tem.color = new Vector4(0.83921568627451f, 0.48235294117647f, 0.48235294117647f, 120f / Random.Range(120, 256));
            }
            tex.text = spText;
            tem.text = string.Format("${0:000}", Mathf.Abs((als.spmax - (als.sp + noise) * 1) * 100f));
        }
        else
        {
            tem.text = "$" + bugText;
        }
        // LateGuage runs in both modes, so the trailing bar keeps moving even while the random
        // text is shown.
        LateGuage();
    }
    public void Guage_move()
    {
        atok = img_rct.sizeDelta.x;
        tm = 0f;
        shs_tm = 0f;
    }
    public void lvdrek()
    {
        lv3 = true;
    }
    private void ShouhiAct()
    {
        shs_tm += Time.deltaTime * 5;
        shsx = Mathf.SmoothStep(1f, 0f, shs_tm - 0.5f);
        shs_rct.anchoredPosition = new Vector2(0 * shsx, 0);
    }
    private void ShouhiEnd()
    {

    }

    private void LateGuage()
    {
        shs_tm += Time.deltaTime * 6;
        // t is shs_tm − 0.5, and shs_tm rises 6 per second. The trailing bar therefore holds at
        // atok for about 0.08 s, then reaches the live width about 0.17 s later.
        shsx = Mathf.SmoothStep(atok, 615.1f * (1 - als.sp / als.spmax) * 1f, shs_tm - 0.5f);
        atokara.sizeDelta = new Vector2(shsx, 5.7f);
    }

    private void Darkecol()
    {
        if (als.lvl != 3)
        {
            elp = 0;
            drklx.text = string.Empty;
        }
        else
        {
            elp = elp <= 0 ? 0 : elp;
            elp += Time.deltaTime * 0.004f;
            tou = Mathf.SmoothStep(0, 0.9f, lxtm / 60f + elp);
            drk.color = new Vector4(co.x, co.y, co.z, tou);
            // The lux text falls as the overlay darkens: an alpha of 0.45 prints "! 055lx !".
            drklx.text = string.Format("! {0:000}lx !", 100f - tou * 100f);
        }
    }

}

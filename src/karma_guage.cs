/*
 * Updates a status HUD each frame from als: a state label and tint for sp, the player's HP text,
 * and a chain counter with its fill bar. While als.brave is set and the collider overlaps an
 * object tagged "soul", the tint is brightened by subc and als.brvout is raised until the overlap
 * ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

public class karma_guage : MonoBehaviour
{
    public Text tex;
    public Image img;
    private float tm;
    private Vector4 subc;
    public Text ch;
    public Text hpt;
    public Image ch_g;
    void Start()
    {
        tm = 0;
    }
    void Update()
    {
        if (tm >= 3)
        {
            tm = 0;
            als.brave = false;
        }
        // At 90% of spmax or more, the label reads "empty" in red. Below that it reads "clear" in
        // cyan, with a random alpha jitter of up to 0.2 or 0.1.
        if (als.sp >= als.spmax * 0.9f)
        {
            float static_x = Random.Range(0.0f, 0.2f);
            tex.text = "empty";
            img.color = new Vector4(1f, 0.3f, 0.3f, 0.2f + static_x) + subc;
            tex.color = new Vector4(1f, 0.25f, 0.25f, 0.34f + static_x) + subc;
        }

        else if (als.sp <= 0f)
        {
            float static_x = Random.Range(0.0f, 0.1f);
            als.sp = 0;
            tex.text="clear";
            img.color = new Vector4(0, 1, 1, 0.3f + static_x) + subc;
            tex.color = new Vector4(0, 1, 1, 0.2f + static_x) + subc;
        }
        else 
        {
           float static_x = Random.Range(0.0f, 0.1f);
           tex.text="clear";
           img.color = new Vector4(0, 1, 1, 0.3f + static_x) + subc;
           tex.color = new Vector4(0, 1, 1, 0.2f + static_x) + subc;
        }
        ChainSys();
        hpt.text = als.plrhp + "/" + als.plrhp_max;
        // HP at 1 or below switches to red, with alpha flickering between about 0.47 and 1.
        if (als.plrhp > 1)
        {
            hpt.color = new Vector4(0.52941176470588f, 0.72549019607843f, 0.84705882352941f, 120f / 255f);
        }
        else
        {
            hpt.color = new Vector4(0.83921568627451f, 0.48235294117647f, 0.48235294117647f, 120f / Random.Range(120, 256));
        }

    }
    private void ChainSys()
    {
        if (als.combo == 0)
        {
            ch.text = string.Empty;
        }
        else
        {
            ch.text = "chain " + als.combo;
        }
        // fillAmount takes ctime directly; Unity clamps it to 0..1.
        ch_g.fillAmount = als.ctime;
    }

    void OnTriggerStay2D(Collider2D c)
    {
        if (als.brave == true && c.gameObject.tag == "soul")
        {
            als.brvout = true;
            subc = new Vector4(0.2f, 0.2f, 0.2f, 0.2f);

        }
        else if (als.brave == false && c.gameObject.tag == "soul")
        {
            subc = Vector4.zero;
        }
    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (als.brave == true && c.gameObject.tag == "soul")
        {
            als.brvout = false;
            subc = Vector4.zero;
        }
    }
}

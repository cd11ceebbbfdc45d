/*
 * Shows HP and chain count on TextMeshes, like karma_guage. TextBug switches this display,
 * guage_actheat and skill_select into a glitch mode together by setting their act flags. In that
 * mode the HP and chain fields show random strings made in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;
/// <summary>
/// バグ演出
/// </summary>
public class karma_guage_2 : MonoBehaviour
{
    public TextMesh tex;
    private float tm;
    private Vector4 subc;
    public TextMesh ch;
    public MeshRenderer chme;
    public TextMesh hpt;
    public Transform ch_g;
    public bool act;
    [SerializeField]
    public guage_actheat gahc;
    [SerializeField]
    public skill_select sksel;
    private string[] rans=new string[2];
    void Start()
    {
        tm = 0;
        act = false;
        for (int i = 0; i < 2; i++)
        {
            // Random.Range with ints excludes its maximum, so each string is 3 to 5 characters.
            rans[i] = gahc.GeneratePassword(Random.Range(3, 6));
        }
        sksel.bugt = gahc.GeneratePassword(Random.Range(3, 6));
    }
    public void TextBug()
    {
        act = true;
        gahc.act = true;
        sksel.bugact = true;
    }

    void Update()
    {
        if (act==false)
        {
            if (tm >= 3)
            {
                tm = 0;
                als.brave = false;
            }
            ChainSys();
            hpt.text = "¥" + als.plrhp + "/" + als.plrhp_max;
            if (als.plrhp > 1)
            {
                hpt.color = new Vector4(0.52941176470588f, 0.72549019607843f, 0.84705882352941f, 120f / 255f);
            }
            else
            {
                hpt.color = new Vector4(0.83921568627451f, 0.48235294117647f, 0.48235294117647f, 120f / Random.Range(120, 256));
            }
        }
        else
        {
            hpt.text = "¥"+rans[0];
            tex.text = rans[1];
            ch.text = rans[1];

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
        // The bar is placed and scaled by ctime. At 1 it sits at x ≈ 0.237 with x scale −1.5; at 0
        // it sits at x 0.477 with zero width.
        ch_g.localPosition = new Vector3(-0.2398f * als.ctime + 0.45f +0.027f, -0.1354f, 0f);
        ch_g.localScale = new Vector3(-1.5f * als.ctime, 0.2111347f, 1f);


    }
}

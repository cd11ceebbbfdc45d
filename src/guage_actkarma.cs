using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

/// <summary>
/// イカ覚醒兵のバレットシェルゲージアニメーションスクリプト
/// </summary>

public class guage_actkarma : MonoBehaviour
{
    public GameObject[] gu;
    public Image[] img;
    public GameObject cont;
    public GameObject bltimg;
    public GameObject use_b;
    public GameObject charge;
    public Transform icon_p;
    /// <summary>
    /// Sets the ammo count to 5 and makes one icon for each round. The max is set to the same.
    /// </summary>
    void Awake()
    {
        als.blt_n = 5;
        als.blt_max = als.blt_n;
        gu = new GameObject[als.blt_n];
        img = new Image[als.blt_n];
        for (int i = 0; i < als.blt_n; i++)
        {
            GameObject blt = Instantiate(bltimg);
            blt.transform.SetParent(cont.transform,false);
            gu[i] = blt;
            img[i] = blt.GetComponent<Image>();
        }
    }

    /// <summary>
    /// Spends one round by hiding its icon and spawning an effect at its position. With no rounds
    /// left, it only keeps the count at zero.
    /// </summary>
    public void GuageDowner()
    {
        if (als.blt_n >= 1)
        {
            GameObject bm = ObjectPool.instance.GetGameObject(use_b, gu[als.blt_n - 1].transform.position, transform.rotation);
            bm.transform.SetParent(transform, false);
            bm.transform.position = gu[als.blt_n - 1].transform.position;
            img[als.blt_n - 1].color = new Vector4(1f, 1f, 1f, 0f);
            als.blt_n--;
        }
        else
        {
            als.blt_n = 0;
        }
    }

    /// <summary>
    /// Shows the next icon again, up to blt_max.
    /// </summary>
    public void GuageUpper()
    {
        if (als.blt_max > als.blt_n)
        {
            img[als.blt_n].color = new Vector4(1, 1, 1, 1);
            als.blt_n++;
        }
        else
        {
            als.blt_max = als.blt_n;
        }
    }


}

/*
 * Plays a sprite animation on an Image from OnEnable to OnDisable. Each pass shows imgs[0] to
 * imgs[num−1] in turn, then may release the object to ObjectPool (dest) or stop (once).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;
using System.Collections;

public class img_ibukuro : MonoBehaviour
{
    public Sprite[] imgs;
    private Image spr;
    [SerializeField]  
    [Range(1, 99)]
    public int num;
    public float stop;
    public bool dest;
    public bool once;

  private void OnEnable()
    {
        this.spr = this.GetComponent<Image>();
        this.StartCoroutine("SprRandom");
    }
    private void OnDisable()
    {
        StopCoroutine("SprRandom");
    }
    private IEnumerator SprRandom()
    {
        WaitForSeconds wa = new WaitForSeconds(1f);
        while (true)
        {
            yield return null;
            // The per-sprite delay is recomputed each pass: stop 0.2 with skl_n[14] at 1 gives 0.3
            // s.
            wa = new WaitForSeconds(stop + als.skl_n[14] * 0.1f);
            for (int i = 0; i < num; i++)
            {
                this.spr.sprite = this.imgs[i];
                yield return wa;
            }
            if(dest)
            {
                 ObjectPool.instance.ReleaseGameObject(this.gameObject);
            }
            if (once)
            {
                StopCoroutine("SprRandom");
            }
        }
    }
}

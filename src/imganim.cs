/*
 * Steps an Image through its first num sprites for as long as the component is enabled, holding
 * each for stop seconds. It then optionally releases the object to ObjectPool (dest) or stops the
 * loop (once).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// UIアニメーションスクリプト
/// </summary>

public class imganim : MonoBehaviour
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
        // The delay is built once per coroutine start, so a change to stop takes effect only on
        // the next enable.
        WaitForSeconds wa = new WaitForSeconds(stop);
        while (true)
        {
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
            yield return null;
        }
    }
}

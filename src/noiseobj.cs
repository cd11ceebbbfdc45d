/*
 * On each enable, gives naka's SpriteRenderer a random sprite from sss; Random.Range with ints
 * never returns sss.Length.
 */
using UnityEngine;

public class noiseobj : MonoBehaviour {

    [SerializeField]
    private Sprite[] sss;

    [SerializeField]
    private GameObject naka;
    private SpriteRenderer spr;

    void Awake()
    {
        spr = naka.GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        spr.sprite = sss[UnityEngine.Random.Range(0, sss.Length)];
        
    }
}

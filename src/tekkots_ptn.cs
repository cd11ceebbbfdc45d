/*
 * Holds a SpriteRenderer field and sprite array; its three methods have empty bodies.
 */
using UnityEngine;

public class tekkots_ptn : MonoBehaviour
{
    private SpriteRenderer spr;

    [SerializeField]
    private Sprite[] sss;
        

    void Awake()
    {
        
    }

    void OnEnable()
    {
        

    }
    void Update()
    {
        
    }
}

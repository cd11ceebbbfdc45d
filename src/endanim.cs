/*
 * Starting in Awake, it plays the first six sprites once at 0.08 s each, then loops the rest of
 * sss at 0.13 s each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class endanim : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sss;
    SpriteRenderer spr;
    void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        StartCoroutine("sssanim");
    }
    IEnumerator sssanim(){
        // sss must hold at least six sprites, or this indexing goes out of range.
        for(int i = 0; i < 6; i++){
            spr.sprite = sss[i];
            yield return new WaitForSeconds(.08f);
        }
        while(true){
            for(int i = 6; i< sss.Length; i++){
            spr.sprite = sss[i];
                yield return new WaitForSeconds(.13f);
            }
        }
    }
}

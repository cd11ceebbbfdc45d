/*
 * Serializable data for one entry: two strings, two integers, an icon sprite, an imganim reference
 * and a list of memory_naiyou items. Each item pairs a text with a full sprite, a small sprite and
 * an integer.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class memory
{
    public string na;
    public string sav;
    public int waku;
    public int nedan;
    public Sprite ic;
    /// <summary>
    /// Created at declaration, so mn is never null and starts empty after every construction.
    /// </summary>
    public List<memory_naiyou> mn = new List<memory_naiyou>();
    public imganim ia;
    public memory(string n,string sv,int i,int ned,Sprite sd,Sprite [] sss,int [] jy,imganim anim,string sts)
    {
        sav = sv;
        na = n;
        waku = i;
        nedan = ned;
        ic = sd;

        ia = anim;

    }
}

[System.Serializable]
public class memory_naiyou
{
    /// <summary>
    /// Multiline makes the Unity Inspector edit dat in a multi-line text box.
    /// </summary>
    [Multiline, SerializeField]
    public string dat;
    public Sprite ss;
    public Sprite mini;

    public int jyun ;
    public memory_naiyou(Sprite miniSprite,Sprite sprite ,int ju,string text)
	{
        dat = text;
        // miniSprite goes to mini and sprite to ss.
        mini = miniSprite;
        ss = sprite;
        jyun = ju;
	}

}

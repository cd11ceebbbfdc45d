/*
 * Serializable hint entries edited in the inspector. tutoData is one page: tex is shown when
 * als.word is at most 1, en otherwise, plus a sprite. tutoRenban holds parallel arrays of the same
 * for multi-page hints.
 */
using UnityEngine;


[System.Serializable]
public class tutoData
{
    [SerializeField, Multiline] public string tex;
    [SerializeField, Multiline] public string en;
    public Sprite img;

    public tutoData(string s, string e, Sprite i)
    {

        tex = s;
        en = e;
        img = i;
    }

}

[System.Serializable]
public class tutoRenban
{
    [SerializeField, Multiline]
    public string[] tex;
    [SerializeField, Multiline]
    public string[] en;
    public Sprite[] img;

    public tutoRenban(string s, string e, Sprite i)
    {
        tex = new string[0];
        en = new string[0];
        img = new Sprite[0];
    }
}

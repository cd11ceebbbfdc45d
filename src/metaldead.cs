using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class enemydeta {
    public string name;
    public int num;
    public string jn;
    /// <summary>
    /// mind is limited to 0 to 2 and tribe to 0 to 3 in the Inspector only; the constructor does
    /// not enforce these ranges.
    /// </summary>
    [Range(0, 2)]
    [SerializeField]
    public int mind;
    [SerializeField]
    [Range(0, 3)]
    public int tribe;
    public int kabe;
    public float karma;
    public Sprite img;
    public GameObject prf;

    /// <summary>
    /// Prefab and sprite are loaded from Resources by folder plus name; a missing asset leaves prf
    /// or img null.
    /// </summary>
    public enemydeta(string na, int e_num,string jna, int md, int trb, int ka, float krm, string gmbjt, string imgname) {
        name = na;
        num = e_num;
        jn = jna;
        mind = md;
        tribe = trb;
        kabe = ka;
        karma = krm;
        prf = Resources.Load<GameObject>("Enemy prefab/" +gmbjt);
        img = Resources.Load<Sprite>("Skill Icons/" + imgname);
    }	
}

public class enemyDataBase : MonoBehaviour {

    public GameObject krmst, krmst_big;
    public List<enemydeta> ene = new List<enemydeta>();
}

/// <summary>
/// Names of the entries of enemyDataBase.ene that the stage generator spawns by name; each value is
/// the entry's index in that list.
/// </summary>
public enum enemy_type {
    zonbii,
    pakkuman,
    gumin,
    kabunma,
    weirdDarkness,
    atFieldMatadaha,
    nooto
}

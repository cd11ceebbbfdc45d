/*
 * Serializable record of two integers and an unlocked flag, all set by one constructor.
 */
using UnityEngine;

[System.Serializable]
public class donommr
{
    public int ste;
    public int num;
    public bool aki;
    public donommr(int sts,int nmn,bool unlocked)
    {
        ste = sts;
        num = nmn;
        aki = unlocked;
    }
}

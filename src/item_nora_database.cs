/*
 * Holds a list of serializable indb item records. The indb constructor copies its five arguments
 * into the matching fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class item_nora_database : MonoBehaviour {

	public List<indb> lis=new List<indb>();

}
[System.Serializable]
public class indb{
	public int ID;
	public Sprite ss;
	public int dochi;
	public int ste;
	public string fre;
	public indb(int id,Sprite s,int doc,int pow,string ff)
	{
		ID = id;
		ss = s;
		dochi = doc;
		ste = pow;
		fre = ff;
	}

}

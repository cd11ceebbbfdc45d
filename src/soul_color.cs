/*
 * Picks the player's soul type. Awake reads the saved index and copies that entry's knockback,
 * attack, blaze, range, anti-gravity and chain values into the shared als fields. It also keeps
 * the entry's mat object in sol. Names, hint, price and unlock condition are carried per entry but
 * not read here.
 */
using System.Collections.Generic;
using UnityEngine;

public class soul_color : MonoBehaviour {

	[System.Serializable]
	public class soul_data{
		public string snm_ja,snm_en;
		public int ID;
		/// <summary>
		/// The Range attributes limit only inspector editing; the constructor stores its arguments
		/// unclamped.
		/// </summary>
		[SerializeField][Range(0f,1f)]public float knockp;
		[SerializeField][Range(0,10)]public int atkp;
		[SerializeField][Range(0f,1f)]public float blazep;
		[SerializeField][Range(0f,1f)]public float rangep;
		[SerializeField][Range(0,10)]public int antigrav;
		[SerializeField][Range(0f,1f)]public float chainrange;
		public GameObject mat;
		public GameObject minimtrl;
		public Sprite sc_img;
		public string htu;
		public int kakau,jyoken,jyo_atai;
		/// <summary>
		/// Takes names, ID, the six stat values, two objects, an image, hint, price and a condition
		/// with its value, in that order.
		/// </summary>
		public soul_data(string j,string e,int i,float k,int at,float b,float r,int ag,float crg,GameObject mm
		,GameObject miniMtrl,Sprite img,string hint,int price,int cond,int ata){
			snm_ja = j;
			snm_en = e;
			ID = i;
			knockp = k;
			atkp = at;
			blazep = b;
			rangep = r;
			antigrav = ag;
			chainrange = crg;
			mat = mm;
			minimtrl = miniMtrl;
			sc_img = img;
			htu = hint;
			kakau = price;
			jyoken = cond;
			jyo_atai = ata;
		}
	}
	public int num;
	public List<soul_data> slc = new List<soul_data>();
	public GameObject sol;

	void Awake () {
		// GetInt returns 0 when the key is unset, so entry 0 is the default. A saved index must be
		// below slc.Count.
		num = PlayerPrefs.GetInt("soulcolor");
		als.knkp = slc[num].knockp;
		als.akp = slc[num].atkp;
		als.blzp = slc[num].blazep;
		als.rngp = slc[num].rangep;
		als.agvp = slc[num].antigrav;
		als.chnrng = slc[num].chainrange;
		sol = slc[num].mat;
	}
}

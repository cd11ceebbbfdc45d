/*
 * Shows tutorial titles and body text from txs. TitleChanger stores entry ss for later ContChanger
 * calls. Both read the first variant (ttl[0], naiyou) when als.word is at most 1, and ttl[1] or
 * nai_en otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class tutopanel : MonoBehaviour {
	public string te;
	public TextMesh kon;
	public TextMesh title;
	int now;
	Animator anim;
	mover mvv;
	int koreda;

	public List<TutoTex> txs=new List<TutoTex>();

	void Awake () {
		anim=GetComponent<Animator>();
		mvv=GameObject.FindGameObjectWithTag ("btncr").GetComponent<mover>();
	}

	void OnDisable()
	{
		anim.Stop ();
	}

	public void TitleChanger(int ss) {
		now = ss;
		if (als.word <= 1)
		{
			title.text = txs[ss].ttl[0];
		}
		else
		{
			title.text = txs[ss].ttl[1];
		}
	}

	public void ContChanger(int ss){
		if (als.word <= 1)
		{
			kon.text = txs[now].naiyou[ss];
		}
		else
		{
			kon.text = txs[now].nai_en[ss];
		}
	}

	public void ActNumberEnable(int ss){
		koreda = ss;
	}


	void OnTriggerEnter2D (Collider2D c)
	{
		if (c.gameObject.tag == "player")
		{
			// Only raises acter to koreda, never lowers it; for example, acter 3 with koreda 2
			// stays 3.
			if (mvv.acter < koreda)
				mvv.acter = koreda;
		}
	}

}


[System.Serializable]
public class TutoTex
{
    public string[] ttl;
    [SerializeField, Multiline]
    public string[] naiyou;
    [SerializeField, Multiline]
    public string[] nai_en;

}

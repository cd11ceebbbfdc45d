/*
 * Owns the child emitters in ob. Awake shuffles them into the column slots of po, tells each child
 * its slot, and places it at a random x in that column. Update sets this system's own particle
 * alpha from distance or level. EndParticle switches everything to end mode, after which Update
 * pushes def into every child's dep.
 */
using UnityEngine;

public class part_yure_oya : MonoBehaviour {
	public GameObject[] ob;
	public GameObject[] po;
	part_yure[] yu;
	int[] ii;
	[SerializeField]
	public ParticleSystem prs;
	[SerializeField]
	public SortingLayer soc;
	Vector4 col;
	public float def;
	public bool endpart;
	public float endpt;
	void Awake () {
		endpart = false;
		po = new GameObject[ob.Length];
		ii = new int[ob.Length];
		yu = new part_yure[ob.Length];
		for (int a = 0; a < ob.Length; a++) {
			yu [a] = ob [a].GetComponent<part_yure> ();
		}
		int st = 0;
		int adp = 0;
		// Random slots are tried until a free one turns up, so each child gets a distinct slot and
		// po becomes a permutation of ob.
		while (st < po.Length) {
			var c = UnityEngine.Random.Range (0, ob.Length);
			if (po [c] == null) {
				po [c] = ob [st];
				ob [st].GetComponent<part_yure> ().mynum = c;
				st++;
			}
			adp++;
		}
		for (int f = 0; f < po.Length; f++) {
			var lef = Camera.main.ViewportToWorldPoint (new Vector3 (0.2f * f + 0.1f, 0));
			var rig = Camera.main.ViewportToWorldPoint (new Vector3 (0.2f * (f + 1) + 0.1f, 1));
			po [f].transform.position = new Vector3 (UnityEngine.Random.Range (lef.x, rig.x), 1.6f, 10f);
		}
		col = prs.startColor;
	}

	void Update () {
		if (endpart) {
			for (int a = 0; a < ob.Length; a++) {
				yu [a].dep = def;
			}
			prs.startColor = new Vector4 (col.x, col.y, col.z, 0.1f * def);
		} else if (als.lvl < 2) {
			def = Mathf.SmoothStep (1, 0, (als.dstc + 1) / 1400);
			prs.startColor = new Vector4 (col.x, col.y, col.z, 0.07f * def);
		} else if (als.lvl >= 2) {
			def = Mathf.SmoothStep (1, 0, (als.dstc + 1) / 1400);
			prs.startColor = new Vector4 (0, 2f / 255f, 253f / 255f, 0.07f);
		} else {
			gameObject.SetActive (false);
		}
	}
	public void EndParticle(){
		endpart = true;
		// These sort settings are overwritten at the end, leaving this system at order 1, beneath
		// children at order 2 and above.
		soc.LayerName = "ui";
		soc.OrderInLayer = 0;
		for (int a = 0; a < ob.Length; a++) {
			yu [a].endpart = true;
			// Children that deactivated themselves on later levels are turned back on here.
			ob [a].SetActive (true);
			yu[a].socs.LayerName = "ui";
			yu[a].socs.OrderInLayer = 2 + a;
			yu[a].deflx = 245;
		}
		soc.LayerName = "ui";
		soc.OrderInLayer = 1;
	}
}

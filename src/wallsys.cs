/*
 * Builds wall shapes from pooled pieces placed relative to this object: each column is a top piece
 * prb, a random count of middle pieces prb2 spaced 0.64 apart downward, and a bottom prb3. walls
 * makes one column, hako two columns 0.96 apart, and koushi two columns of stacked three-piece
 * segments. husagi and chusin are optional extras beside or between columns. Every piece goes
 * through ObjectPool.instance and sits at z offset 1.2.
 */
using UnityEngine;

public class wallsys : MonoBehaviour {

	public GameObject prb;
	public GameObject prb2;
	public GameObject prb3;

	public GameObject husagi;
	public GameObject chusin;

	public GameObject mini;

	int rand;
	int soshoku;

	float pmx,ppx;

	int movin;
	int oc;
	int dc;
	int w2p;
	int lmvn;
	int l_oc;
	int l_dc;
	int rposi;
	int lwp;

	public void walls(float xp,float yp,int min,int max,bool side){
		// Integer Random.Range excludes max, so min 2 and max 5 give 2 to 4 middle pieces; with 3,
		// middles sit at yp-0.64, -1.28, -1.92 and the bottom at -2.56.
		rand = Random.Range (min, max);
		for (int i = 0; i < 1; i++) {
			GameObject po = ObjectPool.instance.GetGameObject (prb, transform.position + new Vector3 (xp, yp, 1.2f), transform.rotation);
			if (side) {
				// Mathf.Sign pushes this piece 0.8 further out on the side xp already lies on,
				// left for negative xp and right otherwise.
				ObjectPool.instance.GetGameObject (husagi, transform.position + new Vector3 (xp+Mathf.Sign(xp)*0.8f, yp-0.6f, 1.2f), transform.rotation);	
			}
			for (int a = 0; a < rand; a++) {
				ObjectPool.instance.GetGameObject (prb2, transform.position + new Vector3 (xp, -0.64f*(a+1) +yp, 1.2f), transform.rotation);	
			}
			po=ObjectPool.instance.GetGameObject (prb3, transform.position + new Vector3 (xp, -0.64f*(rand+1)  +yp, 1.2f), transform.rotation);	
		}
	}
	public void hako(float xp,float yp,int min,int max,bool side){
		rand = Random.Range (min, max);
		if (side) {
			// Placed at xp-0.48, midway between the two columns, once at the top and once near the
			// bottom.
			ObjectPool.instance.GetGameObject (chusin, transform.position + new Vector3 (xp-0.48f, yp-0.6f, 1.2f), transform.rotation);	
		}
		for (int i = 0; i < 2; i++) {
			for (int n = 0; n < 1; n++) {
				GameObject po = ObjectPool.instance.GetGameObject (prb, transform.position + new Vector3 (xp-i*0.96f, yp, 1.2f), transform.rotation);

				for (int a = 0; a < rand; a++) {
					ObjectPool.instance.GetGameObject (prb2, transform.position + new Vector3 (xp -i*0.96f, -0.64f*(a+1) +yp, 1.2f), transform.rotation);	
				}
				po=ObjectPool.instance.GetGameObject (prb3, transform.position + new Vector3 (xp-i*0.96f, -0.64f*(rand+1)  +yp, 1.2f), transform.rotation);	
			}
		}
		if (side) {
			ObjectPool.instance.GetGameObject (chusin, transform.position + new Vector3 (xp-0.48f, -0.64f*rand-0.34f +yp, 1.2f), transform.rotation);	
		}
	}
	public void koushi(float xp,float yp,int min,int max,bool side,float spa){
		rand = Random.Range (min, max);
		// Each segment is top, middle and bottom 0.64 apart, and segments repeat spa lower, so spa
		// below 1.92 makes them overlap.
		for (int i = 0; i < 2; i++) {
			for (int n = 0; n < 1; n++) {
				for (int a = 0; a < rand; a++) {
					GameObject po = ObjectPool.instance.GetGameObject (prb, transform.position + new Vector3 (xp-i*0.96f, yp - a * spa, 1.2f), transform.rotation);
					ObjectPool.instance.GetGameObject (prb2, transform.position + new Vector3 (xp-i*0.96f, -0.64f - a * spa + yp, 1.2f), transform.rotation);	
					po=ObjectPool.instance.GetGameObject (prb3, transform.position + new Vector3 (xp-i*0.96f, -1.28f - a * spa + yp, 1.2f), transform.rotation);	
				}
			}
		}
		for (int a = 0; a < rand; a++) {
			for (int i = 0; i < 2; i++) {
				int j=Random.Range (0, 3);
				// The y simplifies to yp-spa*a-0.6, one row per segment; j picks x of xp+0.48,
				// xp-0.48 or xp-1.44, so the two pieces per row may land on the same spot.
				ObjectPool.instance.GetGameObject (chusin, transform.position + new Vector3 (xp + 0.48f-0.96f*j, yp - spa * (a + 1f) +spa -0.6f, 1.2f), transform.rotation);	
			}
		}
	}
}

/*
 * Animates a three-part sign, then spawns a pooled object at its position. Each enable empties the
 * fill images, moves the sign to sibling index 0 and saves the text color. Each frame pins the
 * anchored position at (800*x, pa) and fills images 0 and 2 at 3 per second; once they are full,
 * image 1 fills at r per second. When image 1 reaches 1, Signmove blinks the sign, spawns
 * obj[rand] at the sign's world x and returns the sign to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class c_sign : MonoBehaviour {

	public Image[] sgn;
	public Text tex;
	int ssn;
	float f;
	public float r;
	float ss;
	public GameObject cam;
	bool act;
	Vector4 flt;
	RectTransform rctt;
	Vector3 posi;
	public float x;
	float ma;
	public float pa;
	Vector2 vec;

	public float y;
	public GameObject[] obj;

	public int rand;

	void Awake () {
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        
        rctt = GetComponent<RectTransform>();
	}

	void OnEnable () {
		for (int i = 0; i < 3; i++) {
			sgn [i].fillAmount = 0;
		}
		f = 0;
		ss = 0;
		act = true;
		flt = new Vector4 (tex.color.r, tex.color.g, tex.color.b, 1);
		transform.SetSiblingIndex (0);
	}

    void Update () {
		ma = 800 * x;
		print(ma);
		rctt.anchoredPosition=new Vector2 (ma, pa);
		f += 3 * Time.deltaTime;
		sgn [0].fillAmount = f;
		sgn [2].fillAmount = f;
		sgn [1].fillAmount = ss;
		if (f >= 1)
		{
			ss += r * Time.deltaTime;
		}

		// act lets Signmove start only once per enable.
		if (ss >= 1 && act) {
			for (int i = 0; i < 1; i++)
			{
				StartCoroutine ("Signmove");
				act = false;
			}
		}
        
	}
		

    IEnumerator Signmove()
    {
		while(true){
		for (int i = 0; i < 18; i++) {
			for (int l = 0; l < 2; l++) {
				// Mathf.Pow(-1, i) alternates alpha between 1 and -1 over 18 steps, so the sign
				// flashes nine times.
				sgn [l].color = new Vector4 (tex.color.r, tex.color.g, tex.color.b, Mathf.Pow(-1,i));
			}
			tex.color = new Vector4 (tex.color.r, tex.color.g, tex.color.b, Mathf.Pow (-1, i));
			yield return new WaitForSeconds (0.000001f);
		}
		tex.color = flt;
		for (int l = 0; l < 2; l++) {
			sgn [l].color = flt;
		}
		posi = new Vector3 (0, 0, 10);
			// rand 0 parents the spawn to cam, 10 ahead in z; any other value places it y above
			// the camera's height.
			if (rand == 0)
			{
				GameObject rel = ObjectPool.instance.GetGameObject (obj[rand], new Vector3 (Camera.main.ScreenToWorldPoint(transform.position).x, cam.transform.position.y,0 ) + posi, obj [rand].transform.rotation);
				rel.transform.SetParent (cam.transform);
				rel.name = "sgnatk";
			}
			else
			{
				GameObject rel = ObjectPool.instance.GetGameObject (obj[rand], new Vector3 (Camera.main.ScreenToWorldPoint(transform.position).x, cam.transform.position.y + y,0 ), obj [rand].transform.rotation);
				rel.name = "sgnatk";
			}
		ObjectPool.instance.ReleaseGameObject (this.gameObject);
		yield return new WaitForSeconds (3);
		}
	}
}

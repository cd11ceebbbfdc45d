using UnityEngine;

/// <summary>
/// Same per-level sprite choice as the full wall, and it also passes the clamped level to the sound
/// component.
/// </summary>
public class wallchange_mini : MonoBehaviour {
	SpriteRenderer spr;

	public Sprite[] sss;
	[SerializeField]
	int rlen;
	[SerializeField]
	bool doc;
	float tm;
	float rest;
	bool act;
	float yp;

	sounds_tag sd;

	BoxCollider2D bxd;

	///［Unityイベント］初期化時に呼び出される関数
	private void Awake() {
		// Awake runs before the first OnEnable, so these component lookups exist when OnEnable
		// reads them.
		rest = 3;
		bxd = GetComponent<BoxCollider2D> ();
		spr = GetComponent<SpriteRenderer> ();
		sd = GetComponent<sounds_tag> ();
	}

	///［Unityイベント］開始時に呼び出される関数
	void OnEnable () {
		tm = 0;
		int a = als.lvl;
		if (a > 2) {
			a = 3;
		}

		// The clamped level 0 to 3 becomes the sound number, so sounds line up with the sprite
		// blocks.
		sd.sdnum = a;

		bxd.enabled = true;
		act = false;
		// With doc unset, 70 of 100 rolls keep the base sprite at a*rlen and the other 30 take a
		// random variant from the same block.
		int b = Random.Range (0, 100);
		if (doc) {
			spr.sprite = sss [0 + a * (rlen)];
		} else {
			if (b < 70) {
				spr.sprite = sss [0 + a * (rlen)];
			} else {
				spr.sprite = sss [Random.Range (1, rlen) % rlen + a * (rlen)];
			}	
		}
	}
}

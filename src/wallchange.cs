/*
 * Picks a wall sprite each time the object is enabled, from a block of rlen sprites chosen by the
 * level in als.lvl, then re-enables the collider.
 */
using UnityEngine;

public class wallchange : MonoBehaviour {
	SpriteRenderer spr;

	public Sprite[] sss;
	[SerializeField]
	int rlen;
	[SerializeField]
	bool doc;
	Vector4 col;

	BoxCollider2D bxd;

	[SerializeField]
	GameObject ga;

	///［Unityイベント］初期化時に呼び出される関数
	private void Awake() {
		bxd = GetComponent<BoxCollider2D> ();
		spr = GetComponent<SpriteRenderer> ();
		col = spr.color;
	}

	///［Unityイベント］開始時に呼び出される関数
	void OnEnable () {
		int b = Random.Range (0, 100);
		// Levels above 2 share block 3, so sss needs (min(level,3)+1)*rlen entries; e.g. rlen 4 at
		// level 2 uses indices 8 to 11.
		int a = als.lvl;
		if (a > 2) {
			a = 3;
		}
		bxd.enabled = true;
		if (doc) {
			spr.sprite = sss [0 + a * (rlen)];
		} else {
			if (b < 70) {
				spr.sprite = sss [0 + a * (rlen)];
			} else {
				// Random.Range with ints excludes the maximum, so the offset is 1 to rlen-1, never
				// the block's base sprite.
				spr.sprite = sss [Random.Range (1, rlen) % rlen + a * (rlen)];
			}	
		}
		if (a == 3) {
			spr.color = new Vector4 (1, 1, 1, 1);
		}
	}
}

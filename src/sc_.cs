using UnityEngine;
using UnityEngine.UI;

public class sc_ : MonoBehaviour {
	[SerializeField]
	soul_color scsc;
	Image img;
	[SerializeField]
	Button btn;
	[SerializeField]
	hatena htn;

	private void Start () {
		int ns = PlayerPrefs.GetInt ("soulcolor");
		img = GetComponent<Image> ();
		// The stored soulcolor must be a valid index into slc.
		img.sprite = scsc.slc [ns].sc_img;
		// The listener captures ns, so the OpenAct index is fixed when Start runs and is offset by
		// 5.
		btn.onClick.AddListener (() => BtnAct (ns+5));
	}

	void BtnAct(int n){
		htn.OpenAct (n);
	}

}

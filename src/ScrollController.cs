/*
 * On start, fills the ScrollRect content with 22 copies of the prefab, labelling each child Text
 * "item:0" through "item:21".
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;

//==============================================
//	"ScrollController"
//
//	ScrollRectを制御するスクリプト
//	Scroll View(ScrollRect)にセットしてください
//
//==============================================

public class ScrollController : MonoBehaviour {
	[SerializeField]
	private RectTransform prefab;
	private string name; 
	public GameObject[] buyn;
	void Start () {
		for(int i=0; i < 22 ; i ++){
			var temp = Instantiate( prefab );
			//複製したプレハブのparentを、Vertical LayoutGroup がアタッチされた Contentにする
			temp.SetParent( transform , false );

			//Textを持っていないとNullReferenceで落ちるよ
			var text = temp.GetComponentInChildren<Text>();
			text.text = "item:" + i.ToString();
			// Every pass overwrites the same value, so it ends at 21.
			nodeact.kasanum = i;
		}
	}
	/// <summary>
	/// Releases the input button whose name is held in the name field.
	/// </summary>
	public void SetUpState(){
		//クリックのパラメーターをリセット
		CrossPlatformInputManager.SetButtonUp(name);
	}
}

/*
 * At start, builds 22 buttons from the prefab under this transform. Each shows sss[i] and, when
 * clicked, calls SetUpState on its own ButtonHandler with "zukan" plus its index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.EventSystems;

public class zukancontroller : MonoBehaviour {

	[SerializeField]
	private RectTransform prefab;
	public GameObject[] buyn;
	public Sprite[] sss;
	string name;
	ButtonHandler boon;

	void Start () {

		for(int i = 0; i < 22; i++){
			var obj = RectTransform.Instantiate(prefab);
			obj.SetParent(transform,false);
			var boon = obj.GetComponent<ButtonHandler>();
			var image = obj.GetComponentInChildren<Image>();
			var button = obj.GetComponent<UnityEngine.UI.Button>();
			image.sprite = sss[i];
			// Copying i on each pass gives every listener its own index; sss must hold at least 22
			// sprites.
			int index = i;
			button.onClick.AddListener(() => {
				boon.SetUpState("zukan" + index.ToString());
				Debug.Log("Clicked.");
			});
		}
	}
}

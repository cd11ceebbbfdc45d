/*
 * Sets up an InfiniteScroll list of max rows whose buttons pass their index to
 * help_naiyou.MyOnClick. After setup the content height becomes itemScale times max, and each row
 * update hides recycled rows whose index falls outside 0..max-1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(InfiniteScroll))]
public class _2ItemControllerLimited : UIBehaviour, IInfiniteScrollSetup
{
	[SerializeField] help_naiyou hen;
	[Range(1, 999)]
	[SerializeField]
	int max = 30;
	public void OnPostSetupItems()
	{
		var scroll = GetComponent<InfiniteScroll>();

		scroll.onUpdateItem.AddListener(OnUpdateItem);

		// 生成するアイテムの数で、土台のサイズを調整
		GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Elastic;
		var rt = GetComponent<RectTransform>();
		var size = rt.sizeDelta;
		size.y = scroll.itemScale * max;
		rt.sizeDelta = size;
	}

	public void OnUpdateItem(int index,GameObject obj)//ここが多いほど遅い
	{
		if (index < 0 || max <= index)
		{
			obj.SetActive(false);
		}
		else
		{
			obj.SetActive(true);
            Button button = obj.GetComponentInChildren<Button>();
            // A reused row must drop the listener from its previous index, otherwise one click
            // would open several entries.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(()=>hen.MyOnClick(index));
		}
	}
}

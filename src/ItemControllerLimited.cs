/*
 * Fills the recycled rows of an InfiniteScroll list with a limited number of entries taken from
 * met's dnm table. After setup, the content height is set to itemScale times max. Each row update
 * shows or hides the reused object, picks a frame sprite, and shows either the entry's mini image
 * or met.kagi. It then rewires the row's button. The field mae remembers the row currently framed
 * with acim[0], so a later click can return it to acim[1].
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// アイテムの個数に制限がある場合
/// </summary>
[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLimited : UIBehaviour, IInfiniteScrollSetup
{
	[SerializeField] meorytree met;
	[Range(1, 999)]
	[SerializeField]
	int max = 30;

	GameObject mae;
	[SerializeField] Sprite[] acim;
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
		// Indices outside 0..max-1 come from rows the scroll recycles past either end, and hiding
		// them keeps the list at max entries.
		if (index < 0 || max <= index)
		{
			obj.SetActive(false);
		}
		else
		{
			obj.SetActive(true);
			Image mini = obj.GetComponentInChildren<Transform>().FindChild("img").GetComponent<Image>();
			Image waku=obj.GetComponent<Image>(); 
			Button button = obj.GetComponentInChildren<Button>();
			// The row whose index equals met.ninm gets the highlighted frame and is remembered as
			// mae.
			if(index==met.ninm)
			{
				waku.sprite=acim[0];
                mae = obj;
			}
			else
			{
				waku.sprite=acim[1];
			}
            
            // aki decides whether the entry shows its own image, looked up through ste and num, or
            // the kagi sprite.
            if (met.dnm[index].aki == true)
            {
                mini.sprite = met.mmr[met.dnm[index].ste].mn[met.dnm[index].num].mini;
            }
            else
            {
                mini.sprite = met.kagi;
            }

			// Rows are reused for other indices, so the old listeners are cleared before the three
			// new ones bound to this index are added.
			button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => met.ClickNode(met.mmr[met.dnm[index].ste].mn[met.dnm[index].num].jyun));
			button.onClick.AddListener(() => met.wakugae(waku));
            button.onClick.AddListener(() => ImgNaoshi(obj));
		}
	}
	public void ImgNaoshi(GameObject clicked)
	{
		// Restores the normal frame on the previously selected row, unless it is the row just
		// clicked, then records the click as the new selection.
		if(mae!=null&&mae!=clicked)
		mae.gameObject.GetComponent<Image>().sprite=acim[1];
		mae = clicked;
	}
}

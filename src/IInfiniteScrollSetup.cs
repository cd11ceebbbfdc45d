/*
 * Callbacks an infinite scroll list calls after setup and per item.
 */
using UnityEngine;

public interface IInfiniteScrollSetup
{
	void OnPostSetupItems();

	void OnUpdateItem(int index, GameObject obj);
}

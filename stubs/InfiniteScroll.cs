// Replacement for the InfiniteScroll component (a recycling list for a ScrollRect), written from its
// callers in src/ (menunode, ItemControllerLimited, itemControllerLimited_ach,
// _2ItemControllerLimited). When it starts it creates its rows from its item prefab under the
// ScrollRect's content, calls OnPostSetupItems on the IInfiniteScrollSetup components of its
// object, and hands each row shown to onUpdateItem with its index, reusing rows as the content
// scrolls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InfiniteScroll : UIBehaviour
{
    [System.Serializable]
    public class OnItemPositionChange : UnityEvent<int, GameObject> { }

    [SerializeField]
    public RectTransform itemPrototype;
    [SerializeField, Range(0, 30)]
    public int instantiateItemCount = 9;
    public float itemScale = -1;
    public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

    readonly LinkedList<RectTransform> rows = new LinkedList<RectTransform>();
    RectTransform content;
    float lastOffset;
    int firstIndex;

    void Start()
    {
        var scroll = GetComponentInParent<ScrollRect>();
        content = scroll != null && scroll.content != null ? scroll.content : transform as RectTransform;
        if (itemScale < 0) itemScale = itemPrototype != null ? itemPrototype.sizeDelta.y : 100f;
        if (itemPrototype != null && itemPrototype.gameObject.activeSelf && itemPrototype.transform.IsChildOf(transform))
            itemPrototype.gameObject.SetActive(false);
        for (int i = 0; i < instantiateItemCount && itemPrototype != null; i++)
        {
            var row = (RectTransform)Instantiate(itemPrototype, content, false);
            row.name = itemPrototype.name + i;
            row.anchoredPosition = new Vector2(0, -itemScale * i);
            row.gameObject.SetActive(true);
            rows.AddLast(row);
        }
        foreach (var setup in GetComponents<IInfiniteScrollSetup>()) setup.OnPostSetupItems();
        int index = 0;
        foreach (var row in rows) onUpdateItem.Invoke(index++, row.gameObject);
    }

    /// <summary>How far the content has scrolled, in items' lengths from the top.</summary>
    float Offset => content == null ? 0 : content.anchoredPosition.y;

    void Update()
    {
        if (rows.Count == 0) return;
        // Scrolled down past the first row: it moves to the end and shows the next index.
        while (Offset - itemScale * firstIndex > itemScale)
        {
            var row = rows.First.Value;
            rows.RemoveFirst();
            int index = firstIndex + rows.Count + 1;
            row.anchoredPosition = new Vector2(0, -itemScale * index);
            rows.AddLast(row);
            firstIndex++;
            onUpdateItem.Invoke(index, row.gameObject);
        }
        // Scrolled back up: the last row moves to the front.
        while (Offset - itemScale * firstIndex < 0 && firstIndex > 0)
        {
            var row = rows.Last.Value;
            rows.RemoveLast();
            firstIndex--;
            row.anchoredPosition = new Vector2(0, -itemScale * firstIndex);
            rows.AddFirst(row);
            onUpdateItem.Invoke(firstIndex, row.gameObject);
        }
        lastOffset = Offset;
    }
}

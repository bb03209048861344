// Stand-in for EZ GUI (UI kit): a scroll list that keeps its items in order, with their indices, and a scroll position.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour, IUIObject
{
    /// <summary>The size of the visible part of the list.</summary>
    public Vector2 viewableArea;

    public bool positionItemsImmediately = true;

    /// <summary>Objects already in the scene that the list takes as its first items.</summary>
    public GameObject[] sceneItems = new GameObject[0];

    [SerializeField] private bool isControlEnabled = true;

    private readonly List<IUIListObject> items = new List<IUIListObject>();
    private float scrollPosition;

    public bool controlIsEnabled
    {
        get { return isControlEnabled; }
        set { isControlEnabled = value; }
    }

    public int Count
    {
        get { return items.Count; }
    }

    /// <summary>0 at the start of the list, 1 at the end; may go past either end while overscrolled.</summary>
    public float ScrollPosition
    {
        get { return scrollPosition; }
        set { scrollPosition = value; }
    }

    protected virtual void Start()
    {
        AddSceneItems();
    }

    /// <summary>Fits the list's clipping to the viewable area; nothing is drawn here, so the area is only kept.</summary>
    public void UpdateCamera()
    {
    }

    /// <summary>Adds the object's list item (a component such as UIListItemContainer) at the end.</summary>
    public void AddItem(GameObject itemObject)
    {
        AddItem(FindListObject(itemObject));
    }

    public void AddItem(IUIListObject item)
    {
        InsertItem(item, items.Count);
    }

    public void InsertItem(IUIListObject item, int position)
    {
        if (item == null)
        {
            return;
        }
        if (item.GetScrollList() != null)
        {
            item.GetScrollList().RemoveItem(item, false);
        }
        position = Mathf.Clamp(position, 0, items.Count);
        items.Insert(position, item);
        item.SetList(this);
        Component itemComponent = item as Component;
        if (itemComponent != null)
        {
            itemComponent.transform.parent = transform;
        }
        UpdateIndices();
    }

    public void RemoveItem(int index, bool destroy)
    {
        if (index < 0 || index >= items.Count)
        {
            return;
        }
        IUIListObject item = items[index];
        items.RemoveAt(index);
        item.SetList(null);
        UpdateIndices();
        Component itemComponent = item as Component;
        if (destroy && itemComponent != null)
        {
            Destroy(itemComponent.gameObject);
        }
    }

    public void RemoveItem(IUIListObject item, bool destroy)
    {
        RemoveItem(items.IndexOf(item), destroy);
    }

    public void ClearList(bool destroy)
    {
        while (items.Count > 0)
        {
            RemoveItem(items.Count - 1, destroy);
        }
        scrollPosition = 0f;
    }

    public IUIListObject GetItem(int index)
    {
        if (index < 0 || index >= items.Count)
        {
            return null;
        }
        return items[index];
    }

    public void ScrollListTo(float position)
    {
        scrollPosition = position;
    }

    /// <summary>Scrolls so that the item at the index is in view; the scroll ends at once.</summary>
    public void ScrollToItem(int index, float scrollTime)
    {
        scrollPosition = items.Count > 1 ? Mathf.Clamp01(index / (float)(items.Count - 1)) : 0f;
    }

    /// <summary>Takes in the scene items not yet held and lays the items out in order.</summary>
    public void PositionItems()
    {
        AddSceneItems();
        UpdateIndices();
    }

    public void RepositionItems()
    {
        UpdateIndices();
    }

    /// <summary>Has the item find again the labels and controls under it.</summary>
    public void ScanTexts(UIListItemContainer item)
    {
        if (item != null)
        {
            item.ScanChildren();
        }
    }

    private void AddSceneItems()
    {
        if (sceneItems == null)
        {
            return;
        }
        foreach (GameObject sceneItem in sceneItems)
        {
            IUIListObject item = FindListObject(sceneItem);
            if (item != null && !items.Contains(item))
            {
                AddItem(item);
            }
        }
    }

    private void UpdateIndices()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].Index = i;
        }
    }

    private static IUIListObject FindListObject(GameObject itemObject)
    {
        if (itemObject == null)
        {
            return null;
        }
        return itemObject.GetComponent(typeof(IUIListObject)) as IUIListObject;
    }
}

/*
 * Manages a fixed pool of item views for a scroll list. The views are made once, kept inactive
 * under a holding transform and moved into the scroll list when shown; ResetComponents puts them
 * all back under the holding transform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UIScrollListUtils
{
    #region serialized
    [SerializeField]
    private Transform containerInactiveItems;
    [SerializeField]
    private UIScrollList scrollList;
    [SerializeField]
    private int MAX_ITEMS = 50;
    #endregion

    #region Publics

    public UIScrollList ScrollList {
        get
        {
            return scrollList;
        }
    }

    public int MaxItems {
        get
        {
            return MAX_ITEMS;
        }
    }

    public Transform MyTransform {
        get
        {
            return scrollList.transform;
        }
    }

    #endregion

    #region Components

    /// <summary>
    /// Creates MAX_ITEMS copies of the prefab, each inactive at the origin of
    /// containerInactiveItems.
    /// </summary>
    public List<T> InstantiateComponents<T>(T itemPrefab) where T : MonoBehaviour
    {
        var auxItemList = new List<T>();
        for (var i = 0; i < MAX_ITEMS; i++)
        {
            var item = (T)UnityEngine.Object.Instantiate(itemPrefab);
            item.transform.parent = containerInactiveItems;
            item.transform.localPosition = Vector3.zero;
            item.gameObject.SetActive(false);

            auxItemList.Add(item);
        }

        return auxItemList;
    }

    public void ResetComponents<T>(List<T> listComponent) where T : MonoBehaviour
    {
        // The scroll list is cleared only when the list has entries. The loop then needs at least
        // MAX_ITEMS entries, as InstantiateComponents makes.
        if (listComponent != null && listComponent.Count > 0)
        {
            scrollList.ClearList(false);
        }
        for (var i = 0; i < MAX_ITEMS; i++)
        {
            listComponent[i].gameObject.SetActive(false);
            listComponent[i].transform.parent = containerInactiveItems;
            listComponent[i].transform.localPosition = Vector3.zero;
        }
    }

    public void AddItemToScrollList(GameObject item)
    {
        item.SetActive(true);
        scrollList.AddItem(item);
    }

    public void InsertItemToScrollList(GameObject item, int index)
    {
        item.SetActive(true);
        var itemNew = item.GetComponent<UIListItemContainer>();
        // Removing the item before inserting it keeps it from appearing twice; it is always placed
        // at position 0.
        scrollList.RemoveItem(itemNew, false);
        scrollList.InsertItem(itemNew, 0);
    }

    #endregion
}

/*
 * Base for ranking tabs. A tab's visibility is its GameObject's active state, its rows are created
 * once at Awake, and OnDisplay rebuilds the list only when the subclass reports changed elements.
 */
using UnityEngine;

public abstract class UIRankingsTabBase : MonoBehaviour, IUITabContent
{
    [SerializeField]
    protected UIScrollListUtils listUtils;

    public bool IsVisible
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }

    protected virtual void Awake()
    {
        InstantiateListItems();
    }

    public virtual void OnDisplay()
    {
        if (HasChangedListElements())
            RefreshList();
    }

    protected abstract void RefreshList();
    protected abstract bool HasChangedListElements();

    protected abstract void InstantiateListItems();
}

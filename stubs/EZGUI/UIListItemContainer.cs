// Stand-in for EZ GUI (UI kit): a scroll-list item that holds other controls and knows its list and its index there.
using UnityEngine;

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
    [SerializeField] private bool isControlEnabled = true;

    private UIScrollList list;
    private int index;
    private AutoSpriteControlBase[] childControls = new AutoSpriteControlBase[0];

    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    /// <summary>Enabling or disabling the container does the same to the controls it holds.</summary>
    public bool controlIsEnabled
    {
        get { return isControlEnabled; }
        set
        {
            isControlEnabled = value;
            foreach (AutoSpriteControlBase control in childControls)
            {
                if (control != null)
                {
                    control.controlIsEnabled = value;
                }
            }
        }
    }

    public UIScrollList GetScrollList()
    {
        return list;
    }

    public void SetList(UIScrollList newList)
    {
        list = newList;
    }

    protected virtual void Awake()
    {
        ScanChildren();
    }

    public virtual void OnEnable()
    {
    }

    /// <summary>A container destroyed while in a list leaves the list.</summary>
    public virtual void OnDestroy()
    {
        if (list != null)
        {
            list.RemoveItem(this, false);
        }
    }

    /// <summary>Finds again the controls under the container (after children were added or moved).</summary>
    public void ScanChildren()
    {
        childControls = GetComponentsInChildren<AutoSpriteControlBase>(true);
    }
}

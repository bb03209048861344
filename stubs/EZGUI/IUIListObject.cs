// Stand-in for EZ GUI (UI kit): an item that a scroll list can hold.

public interface IUIListObject : IUIObject
{
    /// <summary>The item's position in its list.</summary>
    int Index { get; set; }

    UIScrollList GetScrollList();

    /// <summary>Called by the list that takes (or, with null, lets go of) the item.</summary>
    void SetList(UIScrollList list);
}

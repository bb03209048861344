/*
 * List container for den cards that links each card it shows to itself and refreshes that card
 * whenever the container is enabled.
 */
using UnityEngine;

public class UIDragonDenListItemContainer : UIDragonListItemContainer
{
    public override void Show(IItemContent content)
    {
        base.Show(content);
        (Content as UIDragonDenItemButton).SetUpListContainer(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        RefreshState();
    }

    private void RefreshState()
    {
        // A container with no content yet is skipped.
        if (Content != null)
        {
            (Content as UIDragonDenItemButton).RefreshState();
        }
    }
}

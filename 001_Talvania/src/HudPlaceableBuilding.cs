using UnityEngine;

/// <summary>
/// The HUD over an element of the player's town: it follows the element, at its HUD height, and
/// holds the bar of the element's time gate, which the element shows while it waits.
/// </summary>
public class HudPlaceableBuilding : HudElementBase
{
    private UITimeProgressBar timeProgressBar;

    /// <summary>
    /// Set once the HUD is set up on its element.
    /// </summary>
    protected PlaceableElement ParentElement { get; private set; }

    /// <summary>
    /// The bar of the element's time gate, inside the HUD's container.
    /// </summary>
    public UITimeProgressBar TimeProgressBar
    {
        get { return timeProgressBar; }
        set
        {
            timeProgressBar = value;
            timeProgressBar.transform.parent = container.transform;
            timeProgressBar.transform.localPosition = Vector3.zero;
            timeProgressBar.IsVisible = false;
        }
    }

    /// <summary>
    /// The container that the HUD's widgets go in.
    /// </summary>
    protected GameObject TopContainer
    {
        get { return container; }
    }

    protected override bool HasAParent
    {
        get { return ParentElement != null; }
    }

    protected override float HudOffsetY
    {
        get { return ParentElement.HudBasePosition.y - ParentElement.transform.position.y; }
    }

    protected override Vector3 ParentPosition
    {
        get { return ParentElement.transform.position; }
    }

    /// <summary>
    /// The HUD goes under the element, so it moves with it.
    /// </summary>
    public virtual void SetUp(PlaceableElement element)
    {
        ParentElement = element;
        transform.parent = element.transform;
        transform.localPosition = Vector3.zero;
        if (timeProgressBar != null)
        {
            timeProgressBar.SetUp(element.BasicInfo.TimeGate);
        }
        IsVisible = true;
        Refresh();
    }
}

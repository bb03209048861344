using System;

/// <summary>
/// The window from which the player goes raiding: the single-player map and the raid against other
/// players are in it. It tells when it is shown or hidden.
/// </summary>
public class UIGoToRaidWindow : UIPopUpBase
{
    /// <summary>
    /// Raised with the new visibility each time IsVisible is set.
    /// </summary>
    public event Action<bool> ChangeVisibility;

    public override bool IsVisible
    {
        get { return base.IsVisible; }
        set
        {
            base.IsVisible = value;
            if (ChangeVisibility != null)
            {
                ChangeVisibility(value);
            }
        }
    }
}

/// <summary>
/// The window with the player's raid history and inbox. The subclass fills its lists in SetUp,
/// which runs each time the window is shown.
/// </summary>
public abstract class UIRaidHistoryInbox : UIPopUpBase
{
    public override bool IsVisible
    {
        get { return base.IsVisible; }
        set
        {
            base.IsVisible = value;
            if (value)
            {
                SetUp();
            }
        }
    }

    protected abstract void SetUp();
}

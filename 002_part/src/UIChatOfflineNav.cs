/// <summary>
/// Layout used while disconnected: it has no active tabs and nothing to lay out.
/// </summary>
public class UIChatOfflineNav : UINav
{
    public UIChatOfflineNav(UITabsManager tabs) : base(tabs)
    {}
    
    protected override int ActiveTabsCount
    {
        get { return 0; }
    }

    public override void SetDefaultLayout()
    {
    }
}

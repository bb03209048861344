/// <summary>
/// Base for the chat tab layouts: construction enables the active tabs and sets their count from
/// ActiveTabsCount.
/// </summary>
public abstract class UINav
{
    protected UITabsManager tabs;

    protected abstract int ActiveTabsCount { get; }
    
    public UINav(UITabsManager tabs)
    {
        this.tabs = tabs;
        tabs.EnableActiveTabs();
        // Read inside the constructor, so overrides must not depend on fields the subclass
        // constructor sets.
        tabs.ActiveTabsCount = ActiveTabsCount;
    }
    
    public abstract void SetDefaultLayout();
}

/// <summary>
/// Base layout for online chat: it places the global tab at the subclass's GlobalChatPosition with
/// its localized title, then selects tab 0.
/// </summary>
public abstract class UIChatNav : UINav
{
    const string GLOBAL_TAB_KEY = "CHAT_WINDOW_TAB_GLOBAL";

    UIChatGlobal globalChatTab;

    protected abstract int GlobalChatPosition
    {
        get;
    }

    public UIChatNav(
        UITabsManager tabs,
        UIChatGlobal globalChatTab) :
        base(tabs)
    {
        this.globalChatTab = globalChatTab;
    }

    public override void SetDefaultLayout()
    {
        tabs.SetTab(GlobalChatPosition, globalChatTab, UITools.GetLocalizedCopy(GLOBAL_TAB_KEY));
        tabs.SelectedTab = 0;
    }
}

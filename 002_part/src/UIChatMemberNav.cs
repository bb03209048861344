/// <summary>
/// Tab layout for guild members: two active tabs, with the guild tab at position 0 and the global
/// tab at position 1.
/// </summary>
public class UIChatMemberNav : UIChatNav
{
    const string GUILD_TAB_KEY = "CHAT_WINDOW_TAB_GUILD";

    UIChatGuild guildChatTab;

    public UIChatMemberNav(
        UITabsManager tabs,
        UIChatGlobal globalChatTab,
        UIChatGuild guildChatTab) :
        base(
            tabs,
            globalChatTab)
    {
        this.guildChatTab = guildChatTab;
    }

    protected override int ActiveTabsCount
    {
        get { return 2; }
    }
    
    protected override int GlobalChatPosition
    {
        get { return 1; }
    }

    public override void SetDefaultLayout()
    {
        // The guild tab is set first; the base then sets the global tab and selects tab 0, so the
        // guild tab opens by default.
        tabs.SetTab(0, guildChatTab, UITools.GetLocalizedCopy(GUILD_TAB_KEY));

        base.SetDefaultLayout();
    }
}

/*
 * Chat navigation for guests that exposes a single active tab, with the global chat in position 0.
 */
using UnityEngine;

public class UIChatGuestNav : UIChatNav
{
	protected override int ActiveTabsCount { get { return 1; } }
	protected override int GlobalChatPosition { get { return 0; } }

	private const string GUILD_TAB_KEY = "CHAT_WINDOW_TAB_GUILD";
	private UIChatGuild guildChatTab;
        
        public UIChatGuestNav(UITabsManager tabs, UIChatGlobal globalChatTab) : base(tabs, globalChatTab)
        {
        }
}

/*
 * Holds the guild screen's tab contents. They are created from an inspector list of prefabs under
 * one container and hidden at creation. The typed accessors pick entries by fixed index, so the
 * prefab order must be edit, guild info, search, send message, then list of guilds.
 */
using UnityEngine; 
using System.Collections.Generic; 

[System.Serializable]
public class UIGuildContents 
{
	
	private const int EDIT_IDX  = 0; 
	private const int GUILD_INFO_IDX = 1;
	private const int SEARCH_IDX = 2; 
	private const int SEND_MSG_IDX = 3;
	private const int GUILDS_LIST_IDX = 4;
	
	
	
	[SerializeField] private UIGuildTabContent[] contentPrefabs; 
	
	[SerializeField] private Transform contentsContainer;
	
	List<UIGuildTabContent> tabContents = new List<UIGuildTabContent>();
	
	public List<UIGuildTabContent> TabContents 
	{
		get { return tabContents; }
	}
	
	public UIListOfGuilds ListOfGuilds 
	{
		// The as cast yields null if the entry at that index is another type. Indexing before
		// InstantiateObjects throws, because the list starts empty.
		get { return tabContents[GUILDS_LIST_IDX]  as UIListOfGuilds ; }
	}
	
	public UIGuildEdition EditGuild
	{
		get { return tabContents[EDIT_IDX] as UIGuildEdition; }
	}
	
	public UIGuildSearch SearchGuild 
	{
		get { return tabContents[SEARCH_IDX] as UIGuildSearch; }
	}
	
	public UIGuildInfo GuildInfo 
	{
		get { return tabContents[GUILD_INFO_IDX] as UIGuildInfo; }
	}
	
	public UIGuildSendMessage SendMessage
	{
		get { return tabContents[SEND_MSG_IDX] as UIGuildSendMessage;}
	}
	
	public void InstantiateObjects()
	{
		// Entries are added in prefab order, which is what gives each index constant its meaning.
		foreach(UIGuildTabContent tabPrefab in contentPrefabs)
		{
			UIGuildTabContent tabContent = (UIGuildTabContent) UnityEngine.Object.Instantiate(tabPrefab); 
			tabContent.transform.parent = contentsContainer;
			tabContents.Add(tabContent); 
			tabContent.gameObject.SetActive(false); 			
		}
	}
	
	
}

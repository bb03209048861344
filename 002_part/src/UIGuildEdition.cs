/*
 * Guild tab that shows either the guild creation panel or the edit panel for an existing guild,
 * and forwards their created and edited events to callbacks set by the navigation. Show chooses
 * the panel: null data shows creation, and any other data shows editing and fills it.
 */
using UnityEngine;
using System;

public class UIGuildEdition : UIGuildTabContent 
{
	[SerializeField] UICreateGuildOracleManager uiCreateGuildOracleManager;
	[SerializeField] private UIEditGuildContent uiEditGuild;

	public override bool IsVisible
	{
		get
		{
			return base.IsVisible;
		}
		set
		{
			// Any visibility change resets to the creation panel, so the edit panel needs a Show
			// call with data after the tab is made visible.
			Show (null); 
			base.IsVisible = value;
		}
	}
	
	public Action<string>  GuildCreated { private get; set; }
	
	public Action GuildEdited  {  private get; set; }

	void Awake()
	{
		uiCreateGuildOracleManager.Setup();
		uiCreateGuildOracleManager.OnGuildCreated += OnGuildCreated;
		uiEditGuild.GuildEdited += OnGuildEdited;
	}
	
	void Update()
	{
		if(uiCreateGuildOracleManager)
		{
			// Setup runs every frame while the creation manager exists, not only once in Awake.
			uiCreateGuildOracleManager.Setup();
		}
	}

	void OnDestroy()
	{
		uiCreateGuildOracleManager.OnGuildCreated -= OnGuildCreated;
		uiEditGuild.GuildEdited -= OnGuildEdited;
	}

	private void OnGuildCreated (string guildId)
	{
		if(GuildCreated != null)
		{
			GuildCreated(guildId); 
		}
	}

	void OnGuildEdited()
	{
		if(GuildEdited != null)
		{
			GuildEdited();
		}
	}
	public void SetShopDelegate(Action openShopDelegate, Action closeShopDelegate)
	{
		uiCreateGuildOracleManager.SetShopDelegate(openShopDelegate,closeShopDelegate);
	}


	public void Show (GuildDetailedInfoContainer detailedData)
	{
		bool show = detailedData != null; 
		uiCreateGuildOracleManager.IsVisible = !show;
		uiEditGuild.IsVisible = show;
		
		if(show)
		{
			uiEditGuild.Setup(detailedData);
		}
	}
}

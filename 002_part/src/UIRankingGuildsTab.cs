/*
 * Guild leaderboard tab. RefreshList fills pooled rows from the kingdom manager's ranking data and
 * keeps a snapshot of that data. A row's view button swaps the list for a guild info panel and
 * shows a back button, which swaps them back. Both swaps raise public events so that owners can
 * react.
 */
using System;
using System.Collections.Generic;
using Talvania.Utils;
using UnityEngine;

public class UIRankingGuildsTab : UIRankingsTabBase 
{
	public event Action ViewGuildButtonPressed;
	
	public event Action BackButtonPressed;
	
	public bool IsBackButtonActive { get { return backButton.gameObject.activeSelf; } }
	
    [SerializeField] UIRankingGuildListItem listItem;
	
    [SerializeField] GameObject listContainer;
	
	[SerializeField] UIGuildInfo guildInfoPrefab;
	
	[SerializeField] UIButtonBase backButton;
	
	private UIGuildInfo guildInfo;
	
	private List<IRankingGuildData> lastRankings = new List<IRankingGuildData>();
	
	private List<UIRankingGuildListItem> listItems = new List<UIRankingGuildListItem>();
	
    private List<IRankingGuildData> RankingsData { get { return MyKingdomManagerBase.Instance.RankingGuildsData; } }

	protected override void Awake ()
	{
		// The back button starts hidden, and the info panel is created before base Awake runs.
		backButton.Pressed += OnBackButtonPressed;
		backButton.gameObject.SetActive (false);
		InstantiateGuildInfo();
		base.Awake ();
	}
	
	private void OnDestroy ()
	{
		backButton.Pressed -= OnBackButtonPressed;
	}
	
	private void OnBackButtonPressed (IPressable obj)
	{
		if (BackButtonPressed != null) {
			BackButtonPressed();
		}
		
		ChangeInfoVisibility (false);
	}
	
	private void InstantiateGuildInfo ()
	{
	    // Created at most once, hidden, with the leaderboard guild services as its data source.
	    if (guildInfoPrefab != null && guildInfo == null) {
	        guildInfo = Instantiate(guildInfoPrefab) as UIGuildInfo;
	        guildInfo.transform.parent = transform;
			guildInfo.DataProvider = MyKingdomManagerBase.Instance.LeaderboardGuildServices;
			MyKingdomManagerBase.Instance.LeaderboardGuildServices.SetCaller(this);
			guildInfo.IsVisible = false;
	    }
	}
	
	protected override void InstantiateListItems ()
	{
		listItems = listUtils.InstantiateComponents<UIRankingGuildListItem> (listItem);
	}
	
	protected override void RefreshList ()
	{
		int position = 0;
		lastRankings.Clear ();
		listUtils.ResetComponents (listItems);
		foreach (var item in RankingsData) {
			listItems[position].Setup (item);
			// Removing the handler before adding it keeps one handler per row across repeated
			// refreshes.
			listItems[position].ViewGuildButtonPressed -= OnViewGuildButtonPressed;
			listItems[position].ViewGuildButtonPressed += OnViewGuildButtonPressed;
			listUtils.AddItemToScrollList (listItems[position].gameObject);
			// The snapshot is what HasChangedListElements compares against.
			lastRankings.Add(item);
            position++;
		}
	}
	
	private void OnViewGuildButtonPressed (string guildId, int guildRanking)
	{
		ChangeInfoVisibility(true);
		guildInfo.Refresh (guildId, true, guildRanking);
		if (ViewGuildButtonPressed != null) {
			ViewGuildButtonPressed();			
		}
	}
	
	public void ChangeInfoVisibility (bool showInfo)
	{
		// The back button and the info panel share one state, and the list container takes the
		// opposite state.
		backButton.gameObject.SetActive (showInfo);
		listContainer.SetActive(!showInfo);
		guildInfo.IsVisible = showInfo;
	}
	
	protected override bool HasChangedListElements ()
	{
		bool result = false;
		// Each pass overwrites result, so the answer depends on the last stored entry: if it is
		// still present the method returns false, and if it is missing, or nothing was stored, it
		// returns true.
		if ( lastRankings.Count > 0) {
			foreach (var guildData in lastRankings) {
				result = RankingsData.Contains(guildData);
			}
		}		
        return !result;
	}
}

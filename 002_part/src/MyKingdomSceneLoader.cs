using UnityEngine;

/// <summary>
/// Leaves the player's kingdom for a friend's kingdom or for a level of the story mode. The
/// selection is cleared first, and the scene loads once what the kingdom has not yet reported is
/// reported.
/// </summary>
public class MyKingdomSceneLoader
{
	private const string FRIEND_KINGDOM_SEARCH_SCENE_NAME = "Get Friend Kingdom";

	private MyKingdomManagerBase kingdom;

	public MyKingdomSceneLoader(MyKingdomManagerBase kingdom)
	{
		this.kingdom = kingdom;
	}

	/// <summary>
	/// The friend's kingdom is fetched by the search scene, which reads the friend's id from the
	/// loading data.
	/// </summary>
	public void TryToLoadFriendTown(string userId)
	{
		kingdom.TownEditionHelper.ClearSelectedElement();
		LevelLoader.Instance.DataForFriendTown.friendUserData = new FriendUserDataManager(userId);
		Locator.Transactions.OnSceneChange(() => Application.LoadLevel(FRIEND_KINGDOM_SEARCH_SCENE_NAME), null);
	}

	/// <summary>
	/// The player's dragons selected for raids and troops go to the level.
	/// </summary>
	public void TryToLoadSingleplayerScene(int level)
	{
		kingdom.TownEditionHelper.ClearSelectedElement();
		DragonLoadingDataForRaid dataForRaid = new DragonLoadingDataForRaid();
		dataForRaid.dragons = kingdom.DragonInstanceDescriptions.GetLoadingDatasForRaid(kingdom.DragonDatasForTransactions);
		dataForRaid.troops = kingdom.TroopInstanceDescriptions;
		Locator.Transactions.OnSceneChange(() => LevelLoader.Instance.LoadSinglePlayerScene(level, dataForRaid), null);
	}
}

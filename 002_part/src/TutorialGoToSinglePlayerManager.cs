
/// <summary>
/// When it ends, it builds a DragonLoadingDataForRaid from the kingdom's dragons, converted to raid
/// loading data, and its troop descriptions. It then raises EndManager if subscribed and finally
/// loads the single-player tutorial scene with that data.
/// </summary>
public class TutorialGoToSinglePlayerManager : TutorialManagerBase{

	MyKingdomManagerBase MyKingdom{
		get{
			return MyKingdomManagerBase.Instance;
		}
	}

	protected override void EndTutorial ()
	{
		var dragonDataForRaid = new DragonLoadingDataForRaid();
		dragonDataForRaid.dragons = MyKingdom.DragonInstanceDescriptions.GetLoadingDatasForRaid(MyKingdom.DragonDatasForTransactions);
		dragonDataForRaid.troops = MyKingdom.TroopInstanceDescriptions;

		if ( EndManager != null ){
			EndManager();
		}

		DragonLevelLoader.Instance.LoadSinglePlayerTutorialScene( dragonDataForRaid );
	}

}

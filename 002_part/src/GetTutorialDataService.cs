using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches the game data for the tutorial, which runs before the player has an account. The data
/// goes into the global parameters, and the loading data of the tutorial kingdoms gets the troop
/// and dragon data and the tutorial's starting amber.
/// </summary>
public class GetTutorialDataService : ServiceCalculationParameters
{
	protected const string CALL_STRING = "user/getGameData";

	private GameDataContainer Container
	{
		get { return info as GameDataContainer; }
	}

	public void StartService(MonoBehaviour caller)
	{
		RequestOnlineService(caller, CALL_STRING);
	}

	protected override void ProcessWebServiceResults(Hashtable data, string url)
	{
		info = new GameDataContainer();
		simulatedData = new GameDataContainer();
		base.ProcessWebServiceResults(data, url);
	}

	protected override void SetDebugData()
	{
		simulatedData = DebugParameters.Instance.SimulatedBackend.gameDataForTutorial;
	}

	/// <summary>
	/// The tutorial loading data is in place before SucceededEvent is raised.
	/// </summary>
	protected override void OnFinishSuccesService()
	{
		GlobalParams.Instance.BuildingsData = Container.buildingsData.GetBuildingDataCollection();
		DragonGlobalParams.Instance.ObstaclesData = Container.obstaclesData;
		DragonGlobalParams.Instance.DecorationData = Container.decorationsData;
		DragonGlobalParams.Instance.StoreData = Container.storeData;
		DragonGlobalParams.Instance.GizmosData = Container.gizmosData;
		SetCalculationParameters(Container.calculationParameters);

		LoadingDataForMyKingdom tutorialData = new LoadingDataForMyKingdom();
		tutorialData.troopDatasForTransactions = Container.troopsData.GetTroopsDataCollection();
		tutorialData.dragonDataForTransactions = Container.dragonInformation;
		tutorialData.myTownResources.SetAmount((int)ResourceType.Amber, TutorialInformation.Instance.Amber);
		DragonLevelLoader.Instance.DataForTutorialsInMyKingdom = tutorialData;

		base.OnFinishSuccesService();
	}
}

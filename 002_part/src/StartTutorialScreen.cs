/*
 * Fetches tutorial data from the server and downloads asset bundles. It then loads the tutorial
 * scene from the dragon data in DragonLevelLoader's tutorial kingdom data.
 */
using UnityEngine;

public class StartTutorialScreen : StartScreenBase
{
	protected override void Start()
	{
		// Total rises by two in all, once here and once in base.Start, matching the Current step
		// in StartScreen and the one on service success.
		this.Loader.Total++;
		base.Start();
	}
	
	protected override void StartScreen()
	{
		base.StartScreen();
		this.StartGetGameDataService();
    }

    private void StartGetGameDataService()
	{
		GetTutorialDataService tutorialService = new GetTutorialDataService();
        tutorialService.SucceededEvent += this.OnServiceSucceded;
        tutorialService.FailedEvent += this.UnregisterEvents;
		tutorialService.StartService(this);
	}

	protected override void OnServiceSucceded(ServiceBase service)
	{
		this.Loader.Current++;
		base.OnServiceSucceded(service);
		this.DownloadAssetBundels();
	}

	protected override void OnFinishDownloadAssetBundles()
	{
		TutorialDataProgress tutorialDataProgress = new TutorialDataProgress();
		// DataForTutorialsInMyKingdom must already be set, or this read throws.
		DragonDataCollectionContainer dragonDataContainer = DragonLevelLoader.Instance.DataForTutorialsInMyKingdom.dragonDataForTransactions;
		tutorialDataProgress.LoadScene(dragonDataContainer);
	}
}

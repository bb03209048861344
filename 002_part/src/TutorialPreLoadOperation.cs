/// <summary>
/// What a tutorial kingdom does before its elements are loaded: the kingdom that the player built
/// so far in the tutorial is read back, and the kingdom's layout is the one placed in the scene.
/// The tutorial raid sets its own loading data instead.
/// </summary>
public class TutorialPreLoadOperation : PreTownLoadOperations
{
	public TutorialPreLoadOperation() : base() { }

	protected override void Execute()
	{
		SetKingdomLoadingData();
	}

	/// <summary>
	/// Subclasses call Done once the loading data is in place.
	/// </summary>
	protected virtual void SetKingdomLoadingData()
	{
		if (Locator.TutorialDataManager != null)
		{
			Locator.TutorialDataManager.LoadData();
		}

		LevelLoader.DataForMyTown.townLoadingData = new CampaignLoadingData();
		Done();
	}
}

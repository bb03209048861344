/// <summary>
/// Tutorial events for analytics, under "Tutorial:", each with the value 1. They mark how far
/// players get through the tutorial.
/// </summary>
public class TrackerForTutorial
{
	private const string EVENT_PREFIX = "Tutorial:";

	private ITrackingAPI trackingApi;

	public TrackerForTutorial(ITrackingAPI trackingApi)
	{
		// No null check is made here, so a null API would only fail when the first tutorial step
		// is tracked.
		this.trackingApi = trackingApi;
	}

	public void StartTutorial()
	{
		Track("Start");
	}

	public void Welcome()
	{
		Track("Welcome");
	}

	public void NamedTown()
	{
		Track("NamedTown");
	}

	public void RideDragon()
	{
		Track("RideDragon");
	}

	public void UsedFlameStrike()
	{
		Track("UsedFlameStrike");
	}

	public void OpenShopToBuyDrakecapult()
	{
		Track("OpenShopToBuyDrakecapult");
	}

	public void OpenShopCategoryToBuyDrakecapult()
	{
		Track("OpenShopCategoryToBuyDrakecapult");
	}

	public void PutDrakecapultAfterPurchased()
	{
		Track("PutDrakecapultAfterPurchased");
	}

	public void CreateDrakecapultUnderConstruction()
	{
		Track("CreateDrakecapultUnderConstruction");
	}

	public void SummonTroops()
	{
		Track("SummonTroops");
	}

	public void RaidTown()
	{
		Track("RaidTown");
	}

	public void DeployDragon()
	{
		Track("DeployDragon");
	}

	public void DropPikemen()
	{
		Track("DropPikemen");
	}

	/// <summary>
	/// The event sent is "Tutorial:EvolveDragon", spelled differently from this method's name, so
	/// searching the analytics for the method name will not find it.
	/// </summary>
	public void EnvolveDragon()
	{
		Track("EvolveDragon");
	}

	public void Sacrifice()
	{
		Track("Sacrifice");
	}

	public void UpgradeCastle()
	{
		Track("UpgradeCastle");
	}

	/// <summary>
	/// Example: "Fire" gives "Tutorial:SelectRider:Fire".
	/// </summary>
	public void SelectRider(string riderFamily)
	{
		// The rider family is appended after a colon, so each family gets its own event name under
		// SelectRider.
		Track("SelectRider:" + riderFamily);
	}

	public void Finish()
	{
		Track("Finish");
	}

	/// <summary>
	/// Every tutorial event goes through here: the step name is appended to "Tutorial:" and sent
	/// with the value 1, so "Start" becomes "Tutorial:Start".
	/// </summary>
	private void Track(string eventName)
	{
		trackingApi.TraceEvent(EVENT_PREFIX + eventName, 1);
	}
}

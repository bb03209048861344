/// <summary>
/// The HUD button that opens the daily missions window.
/// </summary>
public class UIDailyMissionsButton : UIButtonBase
{
	protected override void OnButtonPressed()
	{
		base.OnButtonPressed();
		Locator.UIForMyTown.ServiceLocator.GetService<UIDailyMissions>().IsVisible = true;
	}
}

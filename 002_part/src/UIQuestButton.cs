/// <summary>
/// The HUD button that opens the quests window.
/// </summary>
public class UIQuestButton : UIButtonBase
{
	protected override void OnButtonPressed()
	{
		base.OnButtonPressed();
		Locator.UIForMyTown.ServiceLocator.GetService<UIQuests>().IsVisible = true;
	}
}

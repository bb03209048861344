/// <summary>
/// Opens the chat panel from the town UI's service locator when pressed.
/// </summary>
public class HudChatButton :
UIButtonBase
{
	protected override void OnButtonPressed()
	{
		IHideable chatPanel = Locator.UIForMyTown.ServiceLocator.GetService<UIChat>();
		chatPanel.IsVisible = true;
	}
}

/// <summary>
/// The interface of a town under attack, as the Locator hands it out.
/// </summary>
public interface IUIForEnemyTown
{
	UIAlertMessageManager AlertMessageManager { get; }

	HudAttackableElement CreateHud(AttackableElement element);
}

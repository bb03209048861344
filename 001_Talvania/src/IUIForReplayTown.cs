/// <summary>
/// The interface of a town whose raid is replayed, as the Locator hands it out.
/// </summary>
public interface IUIForReplayTown
{
	/// <summary>
	/// Makes the HUD of an element of the replayed town.
	/// </summary>
	HudSceneElement CreateHud(SceneElementForReplay element);
}

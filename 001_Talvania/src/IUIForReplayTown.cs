/// <summary>
/// The interface of a town whose raid is replayed, as the Locator hands it out.
/// </summary>
public interface IUIForReplayTown
{
}

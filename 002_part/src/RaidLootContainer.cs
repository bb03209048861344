/// <summary>
/// The loot the player received while away, as the session start reports it.
/// </summary>
[System.Serializable]
public class RaidLootContainer : IContainer
{
	public void OnDataPopulated()
	{
	}
}

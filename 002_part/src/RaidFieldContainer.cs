/// <summary>
/// One raid of the player's history: the opponent, and the honor and time since it happened.
/// </summary>
[System.Serializable]
public class RaidFieldContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	public string opponentName;

	[DataSource(DataSourceType.Backend, defaultValue = 1)]
	public int level;

	[DataSource(DataSourceType.Backend, defaultValue = DragonFamily.Invalid)]
	public DragonFamily riderFamily;

	/// <summary>
	/// Honor the player won with the raid, negative when lost.
	/// </summary>
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int honor;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int elapsedTimeSinsceAttack;

	public void OnDataPopulated()
	{
	}
}

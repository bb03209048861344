using System.Collections.Generic;

/// <summary>
/// The player's raid history from the session: the raids made and received, the received ones the
/// player has not been told about yet, and the honor the kingdom won or lost defending itself.
/// </summary>
[System.Serializable]
public class RaidHistoryContainer : IContainer
{
	[DataSource(DataSourceType.Backend, optional = true)]
	public List<RaidFieldContainer> attack = new List<RaidFieldContainer>();

	[DataSource(DataSourceType.Backend, optional = true)]
	public List<RaidFieldContainer> defense = new List<RaidFieldContainer>();

	[DataSource(DataSourceType.Backend, optional = true)]
	public List<RaidFieldContainer> unnotifiedFields = new List<RaidFieldContainer>();

	[DataSource(DataSourceType.Backend, defaultValue = 0, optional = true)]
	public int totalHonorDefenseAttack;

	public void OnDataPopulated()
	{
	}
}

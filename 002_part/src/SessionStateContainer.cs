/// <summary>
/// Whether the player's kingdom is being raided right now, and for how many seconds it has been.
/// </summary>
[System.Serializable]
public class SessionStateContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = false)]
	public bool underAttack;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int timeOfTheAttack;

	public void OnDataPopulated()
	{
	}
}

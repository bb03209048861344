/// <summary>
/// The amber the platform's gift gave the player, as the server answers it.
/// </summary>
public class AddRewardAmberAndroid : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int amber;

	public int Amber
	{
		get { return amber; }
	}

	public void OnDataPopulated()
	{
	}
}

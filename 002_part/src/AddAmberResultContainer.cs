/// <summary>
/// The result of a purchase of amber: whether the server accepted the receipt, and the player's
/// amber after it.
/// </summary>
public class AddAmberResultContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = false)]
	public bool wasSuccess;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int amber;

	public void OnDataPopulated()
	{
	}
}

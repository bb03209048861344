/// <summary>
/// The account id the server holds for this device and game network id; empty when it has none.
/// </summary>
public class ValidateUserIdContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	public string talvaniaUserId;

	public void OnDataPopulated()
	{
	}
}

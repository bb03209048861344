/// <summary>
/// The result of a purchase of a special package: whether the server accepted the receipt, and the
/// player's amber and the essence the package gave.
/// </summary>
public class AddSpecialPackageResultContainer : AddAmberResultContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int essence;
}

/// <summary>
/// Another player, as the server describes them when their kingdom is visited or raided.
/// </summary>
public class UserInformation : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string userId;

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string name;

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string guildName;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int xp;

	/// <summary>
	/// Starts as DragonFamily.Invalid, the same value the data source gives as its default, so a
	/// player whose rider family is not set reads as Invalid.
	/// </summary>
	[DataSource(DataSourceType.Backend, defaultValue = DragonFamily.Invalid)]
	protected DragonFamily riderFamily = DragonFamily.Invalid;

	public string UserId
	{
		get { return userId; }
	}

	public string Name
	{
		get { return name; }
	}

	public string GuildName
	{
		get { return guildName; }
	}

	public int Xp
	{
		get { return xp; }
	}

	public DragonFamily RiderFamily
	{
		get { return riderFamily; }
	}

	/// <summary>
	/// Empty here; because it is virtual, a subclass can override it to act on the populated
	/// fields.
	/// </summary>
	public virtual void OnDataPopulated()
	{
	}
}

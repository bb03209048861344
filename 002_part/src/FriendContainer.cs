/// <summary>
/// A friend's kingdom to visit: the friend, their troops, dragons and kingdom layout.
/// </summary>
public class FriendContainer : IContainer
{
	[DataSource(DataSourceType.Backend)]
	public UserInformation visitableUserData = new UserInformation();

	[DataSource(DataSourceType.Backend)]
	public UserTroopsLoadingData visitableTroopsData = new UserTroopsLoadingData();

	[DataSource(DataSourceType.Backend)]
	public DragonLoadingDataList visitableDragonsData = new DragonLoadingDataList();

	[DataSource(DataSourceType.Backend)]
	public KingdomLoadingData visitableKingdomData = new KingdomLoadingData();

	public void OnDataPopulated()
	{
	}
}

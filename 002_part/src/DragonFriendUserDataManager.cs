/// <summary>
/// The friend whose kingdom is visited, and the family of their rider.
/// </summary>
public class DragonFriendUserDataManager : FriendUserDataManager
{
	public DragonFriendUserDataManager() : base(string.Empty)
	{
	}

	public DragonFamily RiderFamily { get; private set; }

	public void CopyDataFrom(UserInformation data)
	{
		UserID = data.UserId;
		UserName = data.Name;
		XP = data.Xp;
		RiderFamily = data.RiderFamily;
	}
}

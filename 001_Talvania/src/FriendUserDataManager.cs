/// <summary>
/// User record for a friend, built from a given ID with an empty name.
/// </summary>
public class FriendUserDataManager : UserDataManager
{
	public FriendUserDataManager(string id) : base()
	{
		this.UserID = id;
		this.UserName = string.Empty;
	}
}

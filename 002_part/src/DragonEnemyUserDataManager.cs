/// <summary>
/// The opponent of the raid being loaded or played, and the family of their rider.
/// </summary>
public class DragonEnemyUserDataManager : EnemyUserDataManager
{
	public DragonFamily RiderFamily { get; private set; }

	public void CopyDataFrom(EnemyUserInformation data)
	{
		UserID = data.UserId;
		UserName = data.Name;
		GuildName = data.GuildName;
		XP = data.Xp;
		MaximumHonorToGain = data.MaximumHonorToGain;
		HonorToLose = data.HonorToLose;
		RiderFamily = data.RiderFamily;
	}
}

/// <summary>
/// Abstract enemy user that starts with empty ID and name; subclasses set the guild name and the
/// honor gained or lost.
/// </summary>
public abstract class EnemyUserDataManager : UserDataManager
{
	public EnemyUserDataManager() : base()
	{
		this.UserID = string.Empty;
		this.UserName = string.Empty;
	}

	public string GuildName {get; protected set;}
	public int MaximumHonorToGain {get; protected set;}
	public int HonorToLose {get; protected set;}
}

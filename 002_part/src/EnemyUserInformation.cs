/// <summary>
/// The opponent of a raid, with the honor the raid can win or lose against them.
/// </summary>
public class EnemyUserInformation : UserInformation
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int maximumHonorToGain;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int honorToLose;

	public int MaximumHonorToGain
	{
		get { return maximumHonorToGain; }
	}

	public int HonorToLose
	{
		get { return honorToLose; }
	}
}

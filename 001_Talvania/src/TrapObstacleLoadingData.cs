/// <summary>
/// Trap obstacle data that adds the victim obstacle subtype and a reward amount.
/// </summary>
public class TrapObstacleLoadingData : ObstacleLoadingData
{
	public ObstacleSubtype Victim { get; set;}

	public ResourceAmount reward;
}

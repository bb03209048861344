/// <summary>
/// Feeds the level indicator the raid enemy's XP, or zero without raid data.
/// </summary>
public class HudLevelIndicatorForEnemyTown : HudLevelIndicatorBase  
{
	protected override int XPOfCurrentTownUser {
		get 
		{
			return LevelLoader.Instance.DataForRaid != null ? LevelLoader.Instance.DataForRaid.enemyUserData.XP : 0;
		}
	}
}

/// <summary>
/// Feeds the level indicator the replay defender's XP, or zero without replay data.
/// </summary>
public class HudLevelIndicatorForReplayDefender : HudLevelIndicatorBase 
{
	protected override int XPOfCurrentTownUser {
		get {
			return LevelLoader.Instance.DataForReplay != null ? LevelLoader.Instance.DataForReplay.defenderData.Xp : 0;
		}
	}
}

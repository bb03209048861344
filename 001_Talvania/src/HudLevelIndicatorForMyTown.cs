/// <summary>
/// Feeds the level indicator the local player's XP from global parameters.
/// </summary>
public class HudLevelIndicatorForMyTown : HudLevelIndicatorBase 
{	
	protected override int XPOfCurrentTownUser {
		get
		{
			return GlobalParams.Instance.PlayerXP;
		}
	}
}

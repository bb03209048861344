/// <summary>
/// When the raid returns to the idle state, this hides the back button.
/// </summary>
public class HudSinglePlayer :
HudEnemyKingdom
{
	protected override void UpdateHudByTownManagerState()
	{
		if(TownManager.CurrentState == AttackState.Idle)
		{
			this.buttonGoBack.Hide(true);
		}
	}
}

/// <summary>
/// On press, returns to the own town after a win or ends an ongoing battle, and other attack states
/// do nothing.
/// </summary>
public class UIBackToKingdomButton : UIButtonText
{

	public override void Start ()
	{
		base.Start ();
		Pressed += this.EndBattle;
	}
	
	private void EndBattle(IPressable btn)
	{
		switch (EnemyKingdomManager.Instance.CurrentState)
		{
		case AttackState.Win:
			EnemyKingdomManager.Instance.LoadMyTownAfterRaid();
			break;
		case AttackState.Continuing:
			EnemyKingdomManager.Instance.EndBattle();
			break;
		}
	}
}

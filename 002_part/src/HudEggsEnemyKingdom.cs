/// <summary>
/// Reports the enemy kingdom's egg count from the raid's eggs-in-town total.
/// </summary>
public class HudEggsEnemyKingdom : HudEggsInKingdom 
{     
	protected override int GetEggsCount()
	{
		return EnemyKingdomManager.Instance.EggsInRaid.EggsInTownCount;
	}
}

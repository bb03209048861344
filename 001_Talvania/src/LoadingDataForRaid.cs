/// <summary>
/// What an enemy town is loaded from for a raid: the enemy, its layout, the troops taken along,
/// the player's own resources and the chest that can be won.
/// </summary>
[System.Serializable]
public class LoadingDataForRaid
{
	public EnemyUserDataManager enemyUserData;
	public TownLoadingData townLoadingData;
	public TroopInstanceDescriptions troops = new TroopInstanceDescriptions();
	public ResourceContainerForRaid myTownResources;
	public IChestForUI chest;
	/// <summary>
	/// The attacker to take revenge on; null for a raid on whoever the server finds.
	/// </summary>
	public string revengeOpponentId;
}

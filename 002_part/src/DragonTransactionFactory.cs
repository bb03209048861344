/// <summary>
/// Creates the game specific transactions.
/// </summary>
public class DragonTransactionFactory : ITransactionFactory
{
	/// <summary>
	/// Each method returns a game-specific subclass behind the base transaction type the interface
	/// declares, so callers never name the Dragon classes; arguments pass through unchanged.
	/// </summary>
	public BuyResourceTransaction GetBuyResourceTransaction(int spentResourceAmount, int purchasedResourceType, int purchasedResourceAmount)
	{
		return new DragonBuyResourceTransaction(spentResourceAmount, purchasedResourceType, purchasedResourceAmount);
	}
	
	public PingTransaction GetPingTransaction()
	{
		return new DragonPingTransaction();
	}
	
	public ClaimHardCurrencyTransaction GetClaimHardCurrencyTransaction(string messageId)
	{
		return new DragonClaimHardCurrencyTransaction(messageId);
	}
	
	public CancelTimegateTransaction GetCancelTimegateTransaction(string elementId)
	{
		return new DragonCancelTimegateTransaction(elementId);
	}
	
	public CollectResourceTransaction GetCollectResourceTransaction(string elementId, int collectedAmount)
	{
		return new DragonCollectResourceTransaction(elementId, collectedAmount);
	}
	
	public ElementRelocationTransaction GetElementRelocationTransaction(string elementId, Tile lowestTile)
	{
		return new DragonElementRelocationTransaction(elementId, lowestTile);
	}
	
	public ElementUpgradeTransaction GetElementUpgradeTransaction(string elementId, bool boughtMissingResource, int collectedAmount)
	{
		return new DragonElementUpgradeTransaction(elementId, boughtMissingResource, collectedAmount);
	}
	
	public PlaceElementTransaction GetPlaceElementTransaction(string elementId, Tile lowestTile, int subtype)
	{
		return new DragonPlaceElementTransaction(elementId, lowestTile, subtype);
	}
	
	public SkipBuildingTimeGateTransaction GetSkipTimeGateTransaction(string elementId)
	{
		return new DragonSkipBuildingTimeGateTransaction(elementId);
	}
	
	/// <summary>
	/// Returns the training-skip subclass under the same SkipBuildingTimeGateTransaction type as
	/// GetSkipTimeGateTransaction, so callers handle both through one base type.
	/// </summary>
	public SkipBuildingTimeGateTransaction GetSkipTrainingTransaction(string elementId)
	{
		return new DragonSkipTrainingTransaction(elementId);
	}
	
	public UpdateUserNameTransaction GetUpdateUserNameTransaction(string username)
	{
		return new DragonUpdateUserNameTransaction(username);
	}
	
	public BoostTransaction GetBoostTransaction(string elementId)
	{
		return new DragonBoostTransaction(elementId);
	}
	
	/// <summary>
	/// This two-argument overload forwards to the three-argument one with collectedAmount 0, so
	/// both build a DragonElementUpgradeTransaction.
	/// </summary>
	public ElementUpgradeTransaction GetElementUpgradeTransaction(string elementId, bool boughtMissingResource)
	{
		return GetElementUpgradeTransaction(elementId, boughtMissingResource, 0);
	}
	
	public BuyShieldTransaction GetBuyShieldTransaction(int shieldID)
	{
		return new DragonBuyShieldTransaction(shieldID);
	}
	
	public RemoveObstacleTransaction GetRemoveObstacleTransaction(string elementId, bool boughtMissingResource)
	{
		return new DragonRemoveObstacleTransaction(elementId, boughtMissingResource);
	}
	
	/// <summary>
	/// Takes the obstacle id together with its tile and the bought-missing-resource flag, and
	/// forwards all three to the constructor.
	/// </summary>
	public HuntObstacleTransaction GetHuntObstacleTransaction(string id, Tile tile, bool boughtMissingResource)
	{
		return new DragonHuntObstacleTransaction(id, tile, boughtMissingResource);
	}
}

/// <summary>
/// Makes the game's own kind of each transaction the town framework reports.
/// </summary>
public interface ITransactionFactory
{
    /// <summary>
    /// The purchase gives the spent amount without its type, while the purchased resource comes
    /// with both type and amount.
    /// </summary>
    BuyResourceTransaction GetBuyResourceTransaction(int spentResourceAmount, int purchasedResourceType, int purchasedResourceAmount);

    /// <summary>
    /// Hunting, upgrading and removing take boughtMissingResource, a flag carried into the
    /// transaction; placing, relocating and boosting do not.
    /// </summary>
    HuntObstacleTransaction GetHuntObstacleTransaction(string id, Tile tile, bool boughtMissingResource);

    UpdateUserNameTransaction GetUpdateUserNameTransaction(string username);

    /// <summary>
    /// Placement and relocation give the element's lowest tile as its position; placement also
    /// gives the subtype.
    /// </summary>
    PlaceElementTransaction GetPlaceElementTransaction(string elementId, Tile lowestTile, int subtype);

    ElementUpgradeTransaction GetElementUpgradeTransaction(string elementId, bool boughtMissingResource);

    ElementRelocationTransaction GetElementRelocationTransaction(string elementId, Tile lowestTile);

    CollectResourceTransaction GetCollectResourceTransaction(string elementId, int collectedAmount);

    BoostTransaction GetBoostTransaction(string elementId);

    SkipBuildingTimeGateTransaction GetSkipTimeGateTransaction(string elementId);

    CancelTimegateTransaction GetCancelTimegateTransaction(string elementId);

    RemoveObstacleTransaction GetRemoveObstacleTransaction(string elementId, bool boughtMissingResource);

    /// <summary>
    /// The shield is named by a numeric id, not by an element id.
    /// </summary>
    BuyShieldTransaction GetBuyShieldTransaction(int shieldID);
}

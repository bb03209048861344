/// <summary>
/// Base for hunt-obstacle transactions; it attaches the element id, the buy-missing-resources flag
/// and the target tile as components.
/// </summary>
public abstract class HuntObstacleTransaction : Transaction
{
		// Constructor
		public HuntObstacleTransaction(string id, Tile tile, bool boughtMissingResource)
		{			
			AddComponent(new ElementComponent(id));
			AddComponent(new ShouldBuyResourcesComponent(boughtMissingResource));
			AddComponent(new LocationComponent(tile));
		}
}

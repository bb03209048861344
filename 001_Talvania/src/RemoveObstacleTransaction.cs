/// <summary>
/// Base for obstacle removal transactions; it attaches the element id and the buy-missing-resources
/// flag, but no tile.
/// </summary>
public abstract class RemoveObstacleTransaction : Transaction
{
	// Constructor
	public RemoveObstacleTransaction(string id, bool boughtMissingResource)
	{			
		AddComponent(new ElementComponent(id));
		AddComponent(new ShouldBuyResourcesComponent(boughtMissingResource));
	}
}

using System.Collections;

/// <summary>
/// Whether the missing resources were bought with hard currency for the operation.
/// </summary>
public class ShouldBuyResourcesComponent : TransactionComponent
{
	private const string SHOULD_BUY_RESOURCES_KEY = "shouldBuyResources";

	private bool shouldBuyResources;

	public ShouldBuyResourcesComponent(bool shouldBuyResources)
	{
		this.shouldBuyResources = shouldBuyResources;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(SHOULD_BUY_RESOURCES_KEY, shouldBuyResources);
	}

	public string GetDebugText()
	{
		return "ShouldBuyResources=" + shouldBuyResources;
	}
}

/*
 * Base for upgrading an element; sends time, element id, whether missing resources were bought,
 * and the amount collected alongside.
 */
using UnityEngine;

public abstract class ElementUpgradeTransaction : Transaction
{
	public ElementUpgradeTransaction(string elementId, bool boughtMissingResource, int collectedAmount) : base()
	{
		this.AddComponent(new TimeComponent());
		this.AddComponent(new ElementComponent(elementId));
		this.AddComponent(new ShouldBuyResourcesComponent(boughtMissingResource));
		this.AddComponent(new CollectComponent(collectedAmount));
	}
}

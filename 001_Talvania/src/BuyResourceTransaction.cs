/*
 * Base for resource purchases; one component holds the spent amount and the purchased resource's
 * type and amount.
 */
using UnityEngine;

public abstract class BuyResourceTransaction : Transaction
{
	public BuyResourceTransaction(int spentResourceAmount, int purchasedResourceType, int purchasedResourceAmount) : base()
	{
		this.AddComponent(new PurchaseResourceComponent(spentResourceAmount, purchasedResourceType, purchasedResourceAmount));
	}
}

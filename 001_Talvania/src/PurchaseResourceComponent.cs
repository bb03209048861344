/*
 * Holds three integers given at construction and never changed afterwards; PopulateHashtable
 * writes them into a caller's Hashtable under the fixed keys below, and GetDebugText prints the
 * same values on one line.
 */
using System.Collections;

/// <summary>
/// A purchase of a resource: the hard currency spent and the resource type and amount bought.
/// </summary>
public class PurchaseResourceComponent : TransactionComponent
{
	/// <summary>
	/// These strings name the entries in the filled hashtable, so renaming one changes what the
	/// transaction carries.
	/// </summary>
	private const string SPENT_RESOURCE_AMOUNT_KEY = "spentResourceAmount";
	private const string PURCHASED_RESOURCE_TYPE_KEY = "purchasedResourceType";
	private const string PURCHASED_RESOURCE_AMOUNT_KEY = "purchasedResourceAmount";

	private int spentResourceAmount;
	private int purchasedResourceType;
	private int purchasedResourceAmount;

	public PurchaseResourceComponent(int spentResourceAmount, int purchasedResourceType, int purchasedResourceAmount)
	{
		this.spentResourceAmount = spentResourceAmount;
		this.purchasedResourceType = purchasedResourceType;
		this.purchasedResourceAmount = purchasedResourceAmount;
	}

	/// <summary>
	/// Hashtable.Add throws ArgumentException when a key is already present, so each table may
	/// receive these entries only once.
	/// </summary>
	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(SPENT_RESOURCE_AMOUNT_KEY, spentResourceAmount);
		hashtable.Add(PURCHASED_RESOURCE_TYPE_KEY, purchasedResourceType);
		hashtable.Add(PURCHASED_RESOURCE_AMOUNT_KEY, purchasedResourceAmount);
	}

	public string GetDebugText()
	{
		return "SpentResourceAmount=" + spentResourceAmount + " PurchasedResourceType=" + purchasedResourceType + " PurchasedResourceAmount=" + purchasedResourceAmount;
	}
}

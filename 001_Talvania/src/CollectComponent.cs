/*
 * Holds one collected amount, set once at construction, and writes it into a transaction's
 * hashtable or a debug string.
 */
using System.Collections;

/// <summary>
/// The amount of resource collected in a transaction.
/// </summary>
public class CollectComponent : TransactionComponent
{
	private const string COLLECTED_AMOUNT_KEY = "collectedAmount";

	private int collectedAmount;

	public CollectComponent(int collectedAmount)
	{
		this.collectedAmount = collectedAmount;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		// Hashtable.Add throws when the key already exists, so each table can take this entry only
		// once.
		hashtable.Add(COLLECTED_AMOUNT_KEY, collectedAmount);
	}

	public string GetDebugText()
	{
		return "CollectedAmount=" + collectedAmount;
	}
}

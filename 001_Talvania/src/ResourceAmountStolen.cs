using System.Collections;

/// <summary>
/// The amount of a resource stolen in a raid.
/// </summary>
public class ResourceAmountStolen : TransactionComponent
{
	private const string RESOURCE_AMOUNT_STOLEN_KEY = "resourceAmountStolen";

	private int amount;

	public ResourceAmountStolen(int amount)
	{
		this.amount = amount;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(RESOURCE_AMOUNT_STOLEN_KEY, amount);
	}

	public string GetDebugText()
	{
		return "ResourceAmountStolen=" + amount;
	}
}

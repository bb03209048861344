/*
 * Keeps a troop count given at construction and adds it to a transaction's hashtable under one
 * fixed key, with a one-line text for debugging.
 */
using System.Collections;

/// <summary>
/// How many troops were used.
/// </summary>
public class NumberOfTroopsUsedComponent : TransactionComponent
{
	private const string NUMBER_OF_TROOPS_USED_KEY = "numberOfTroopsUsed";

	private int numberOfTroopsUsed;

	public NumberOfTroopsUsedComponent(int numberOfTroopsUsed)
	{
		this.numberOfTroopsUsed = numberOfTroopsUsed;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		// Hashtable.Add throws on a key already present, so each table takes this count once.
		hashtable.Add(NUMBER_OF_TROOPS_USED_KEY, numberOfTroopsUsed);
	}

	public string GetDebugText()
	{
		return "NumberOfTroopsUsed=" + numberOfTroopsUsed;
	}
}

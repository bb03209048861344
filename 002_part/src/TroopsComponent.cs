/*
 * Sends a troop subtype's enum name under "troops" in a transaction hashtable and shows it in
 * debug text.
 */
using System.Collections;

/// <summary>
/// Troops component used for transactions.
/// </summary>
public class TroopsComponent : TransactionComponent
{
	private const string TROOPS = "troops";	
	
	private TroopSubtype troopSubtype;

	public TroopsComponent(TroopSubtype troopSubtype)
	{
		this.troopSubtype = troopSubtype;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		// Add throws if "troops" is already present.
		hashtable.Add(TROOPS, troopSubtype.ToString());
	}

	public string GetDebugText()
	{
		return "Troops Subtype=" + troopSubtype.ToString();
	}

}

/*
 * Carries one dragon string into a transaction's request hashtable under "dragon" and repeats it
 * in the debug text.
 */
using System.Collections;

/// <summary>
/// Dragon Component used for transactions.
/// </summary>
public class DragonComponent : TransactionComponent
{
	private const string DRAGON = "dragon";

	private string dragon;

	public DragonComponent(string dragon)
	{
		this.dragon = dragon;
	}

	public void PopulateHashtable (Hashtable hashtable)
	{
		// Hashtable.Add throws ArgumentException on a duplicate key.
		hashtable.Add(DRAGON, dragon);
	}

	public string GetDebugText ()
	{
		return "dragon=" + dragon;
	} 
}

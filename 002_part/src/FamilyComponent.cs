using System.Collections;

/// <summary>
/// Adding an family information to the Hashtable transactions.
/// </summary>
public class FamilyComponent : TransactionComponent
{
	private const string FAMILY_KEY = "family";
	
	private string family;
	
	public FamilyComponent(DragonFamily family)
	{
		// The enum name is captured at construction and sent as that string under "family".
		this.family = family.ToString();
	}
	
	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(FAMILY_KEY, family);
	}

	public string GetDebugText()
	{
		return "family=" + family;
	}
}

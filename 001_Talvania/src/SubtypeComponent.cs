using System.Collections;

/// <summary>
/// The subtype of the element a transaction creates, as its number.
/// </summary>
public class SubtypeComponent : TransactionComponent
{
	private const string SUBTYPE_KEY = "subtype";

	private int subtype;

	public SubtypeComponent(int subtype)
	{
		this.subtype = subtype;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(SUBTYPE_KEY, subtype);
	}

	public string GetDebugText()
	{
		return "Subtype=" + subtype;
	}
}

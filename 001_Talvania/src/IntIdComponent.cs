using System.Collections;

/// <summary>
/// A numeric id, such as a shield's.
/// </summary>
public class IntIdComponent : TransactionComponent
{
	private const string ID_KEY = "id";

	private int id;

	public IntIdComponent(int id)
	{
		this.id = id;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(ID_KEY, id);
	}

	public string GetDebugText()
	{
		return "Id=" + id;
	}
}

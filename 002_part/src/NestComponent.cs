/*
 * Writes a nest id under "nestId" in a transaction hashtable and shows it in debug text.
 */
using System.Collections;

/// <summary>
/// Nest component used for transactions.
/// </summary>
public class NestComponent : TransactionComponent
{
	private const string NEST_ID = "nestId";

	private string nestId;

	public NestComponent(string nestId)
	{
		this.nestId = nestId;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(NEST_ID, nestId);
	}

	public string GetDebugText()
	{
		return "Nest ID=" + nestId;
	}
}

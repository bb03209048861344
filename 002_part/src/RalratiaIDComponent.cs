using System.Collections;

/// <summary>
/// Adding a Ralratia ID information to the Hashtable transactions.
/// </summary>
public class RalratiaIDComponent : TransactionComponent
{
	private const string GID = "ralratiaID";
	
	private string ralratiaID;
	
	public RalratiaIDComponent(string ralratiaID)
	{
		this.ralratiaID = ralratiaID;
	}

	public void PopulateHashtable (Hashtable hashtable)
	{
		// Sent under the key "ralratiaID" even though the constant is named GID.
		hashtable.Add(GID, ralratiaID);
	}

	public string GetDebugText ()
	{
		return "Ralratia ID=" + ralratiaID;
	}
}

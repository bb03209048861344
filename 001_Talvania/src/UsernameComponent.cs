/*
 * Adds a chosen user name to a transaction's hashtable.
 */
using System.Collections;

/// <summary>
/// The user's new name.
/// </summary>
public class UsernameComponent : TransactionComponent
{
	private const string USER_NAME_KEY = "userName";

	private string userName;

	public UsernameComponent(string userName)
	{
		this.userName = userName;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		// Hashtable.Add throws if "userName" is already present, so each table can be populated
		// only once.
		hashtable.Add(USER_NAME_KEY, userName);
	}

	public string GetDebugText()
	{
		return "UserName=" + userName;
	}
}

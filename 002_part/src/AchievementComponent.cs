/*
 * Carries an achievement identifier into a transaction's request hashtable and into its debug
 * text.
 */
using System.Collections;

public class AchievementComponent : TransactionComponent
{
	private const string IDENTIFIER = "identifier";
	private string identifier;	
	
	public AchievementComponent(string identifier)
	{
		this.identifier = identifier;
	}
	
	public void PopulateHashtable (Hashtable hashtable)
	{
		// Hashtable.Add throws if the table already holds this key.
		hashtable.Add(IDENTIFIER, identifier);
	}

	public string GetDebugText ()
	{
		return "identifier=" + identifier;
	}
}

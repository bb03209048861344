/*
 * Writes a single dragon id under "dragonId" in a transaction hashtable and shows it in debug
 * text.
 */
using System.Collections;
/// <summary>
/// Dragon component with a single id.
/// </summary>
public class DragonIDComponet : TransactionComponent
{
	private const string DRAGON_ID = "dragonId";

	private string dragonId;

	public DragonIDComponet(string Id)
	{
		this.dragonId = Id;
	}
	
	/// <summary>
	/// Virtual, so subclasses can add more keys; Add throws if "dragonId" is already present.
	/// </summary>
	public virtual void PopulateHashtable (Hashtable hashtable)
	{
		hashtable.Add(DRAGON_ID, dragonId);
	}

	public virtual string GetDebugText ()
	{
		return "DragonID=" + dragonId;
	}

}

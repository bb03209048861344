/*
 * Copies an array of dragon ids into an ArrayList and stores that list under "dragonIds" in a
 * transaction hashtable.
 */
using System.Collections;

/// <summary>
/// Dragon component with a list of dragon.
/// </summary>
public class DragonIDListComponent : TransactionComponent
{
	private const string DRAGON_IDS = "dragonIds";

	private string[] dragonIds;

	public DragonIDListComponent(string[] ids)
	{
		dragonIds = ids;
	}

	public virtual void PopulateHashtable (Hashtable hashtable)
	{
		// A null array makes the foreach throw; an empty one sends an empty list.
		ArrayList dragonIdsList = new ArrayList ();
		foreach (string id in dragonIds)
		{
			dragonIdsList.Add (id);
		}

		hashtable.Add(DRAGON_IDS, dragonIdsList);
	}

	public virtual string GetDebugText ()
	{
		return "DragonIDs=" + dragonIds;
	}

}

/*
 * Writes a DragonType enum as its name string under "dragonType"; DragonPairComponent builds on it
 * by adding its own keys first.
 */
using System.Collections;

/// <summary>
/// A transaction component for single callings.
/// </summary>
public class DragonTypeComponent : TransactionComponent
{
	private const string DRAGON_TYPE = "dragonType";
	
	private DragonType dragonType;
	
	public DragonTypeComponent(DragonType dragonType)
	{
		this.dragonType= dragonType;
	}

	public virtual void PopulateHashtable (Hashtable hashtable)
	{
		// ToString gives the enum member name, not its number.
		hashtable.Add(DRAGON_TYPE, dragonType.ToString());
	}

	public virtual string GetDebugText ()
	{
		return "Dragon Type=" + dragonType.ToString();
	}
}

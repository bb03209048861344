/*
 * Packs a hatched dragon's id, subtype, type and family into a transaction hashtable, turning the
 * three enums into their names.
 */
using System.Collections;

/// <summary>
/// Hatch component used for transactions.
/// </summary>
public class HatchComponent : TransactionComponent
{
	private const string DRAGON_ID = "dragonId";
	private const string DRAGON_SUB_TYPE = "dragonSubType";
	/// <summary>
	/// The dragon type goes out under "currentType", not under "dragonType" as in
	/// DragonTypeComponent.
	/// </summary>
	private const string DRAGON_TYPE = "currentType";
	/// <summary>
	/// Shares the "family" key with FamilyComponent, so adding both to one table would make Add
	/// throw.
	/// </summary>
	private const string DRAGON_FAMILY = "family";

	private string dragonId;
	private DragonSubtype dragonSubType;
	private DragonFamily dragonFamily;
	private DragonType dragonType;

	public HatchComponent(string dragonId, DragonSubtype dragonSubType, DragonType dragonType, DragonFamily dragonFamily)
	{
		this.dragonId = dragonId;
		this.dragonSubType = dragonSubType;
		this.dragonType = dragonType;
		this.dragonFamily = dragonFamily;
	}
	
	public void PopulateHashtable (Hashtable hashtable)
	{
		hashtable.Add(DRAGON_ID, dragonId);
		hashtable.Add(DRAGON_SUB_TYPE, dragonSubType.ToString());
		hashtable.Add(DRAGON_TYPE, dragonType.ToString());
		hashtable.Add(DRAGON_FAMILY, dragonFamily.ToString());
	}

	public string GetDebugText ()
	{
		// Field order here differs from the hashtable order; the enums print by name.
		return "dragon ID=" + dragonId + ", dragonSubType=" + dragonSubType + ", dragonFamily=" + dragonFamily
			+ ", dragonType=" + dragonType;
	}
}

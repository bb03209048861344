using System.Collections;

/// <summary>
/// Adding an Egg information to the Hashtable transactions.
/// </summary>
public class EggComponent : TransactionComponent
{
	private const string EGG = "egg";

	private EggContainer egg;

	public EggComponent(EggContainer egg)
	{
		this.egg = egg;
	}

	public virtual void PopulateHashtable (Hashtable hashtable)
	{		
		// The egg is nested as its own hashtable under "egg".
		hashtable.Add(EGG, egg.ToHashtable());
	}

	public virtual string GetDebugText ()
	{
		return "Egg =" + egg.ToHashtable();
	}
}

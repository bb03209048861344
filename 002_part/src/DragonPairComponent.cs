/*
 * Extends the dragon type component with two dragon strings, so one hashtable gets "dragon1",
 * "dragon2" and then "dragonType". The debug text labels the base part as the result egg.
 */
using System.Collections;

/// <summary>
/// A component for a pair of Dragons.
/// </summary>
public class DragonPairComponent : DragonTypeComponent
{
	private const string DRAGON_1 = "dragon1";
	private const string DRAGON_2 = "dragon2";

	private string dragon1;
	private string dragon2;

	public DragonPairComponent(string dragon1, string dragon2, DragonType dragonType) : base(dragonType)
	{
		this.dragon1 = dragon1;
		this.dragon2 = dragon2;
	}

	public override void PopulateHashtable (Hashtable hashtable)
	{
		hashtable.Add(DRAGON_1, dragon1);
		hashtable.Add(DRAGON_2, dragon2);
		
		// The base call adds the "dragonType" key after the two dragon keys.
		base.PopulateHashtable(hashtable);
	}

	public override string GetDebugText ()
	{
		return "dragon 1=" + dragon1 + ", dragon 2=" + dragon2 + ", Result Egg=" + base.GetDebugText();
	}
}

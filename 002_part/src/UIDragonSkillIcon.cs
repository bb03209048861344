/*
 * Shows dragon attack icons from a factory resource loaded on first use; SetUp adds one to the
 * subtype's value, so subtype 0 gives icon index 1.
 */
using Talvania.Utils;
using UnityEngine;

public class UIDragonSkillIcon : UIIconBase
{
	public const string FACTORY_NAME = "IconFactory-DragonAttacks";

	protected IconFactory factory;

	protected override IconFactory IconFactory
	{
		get
		{
			if (factory == null)
			{
				factory = Resources.Load<IconFactory>("IconFactory-DragonAttacks");
				Logger.Log("Load IconFactory-DragonAttacks", DebugLogType.ASSERT);
			}
			return factory;
		}
	}

	public void SetUp(DragonSubtype subtype)
	{
		Setup((int)(subtype + 1));
	}
}

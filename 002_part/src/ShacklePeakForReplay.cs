/*
 * Replay damage-producer building that returns its serialized shackle-peak behavior as
 * BasicBehavior and reports the fixed subtype 34.
 */
using UnityEngine;

public class ShacklePeakForReplay : DamageProducerBuildingForReplay
{
	[SerializeField]
	private BasicBehaviorForShacklePeak basicBehavior;

	protected override BasicBehaviorForArmedDefensiveBuilding BasicBehavior
	{
		get
		{
			return basicBehavior;
		}
	}

	public override int Subtype
	{
		get
		{
			return 34;
		}
	}
}

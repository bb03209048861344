/*
 * Reports the replayed raid's eggs-in-town count to the inherited egg display.
 */
using UnityEngine;


public class HudReplayDefenderEggs : HudEggsInKingdom
{
	protected override int GetEggsCount()
	{
		return ReplayKingdomManager.Instance.EggsInRaid.EggsInTownCount;
	}
}

/*
 * Reports the count of eggs the attacker snatched during the replayed raid.
 */
using UnityEngine;


public class HudReplayAttackerEggs : HudEggsInKingdom
{
	protected override int GetEggsCount()
	{
		return ReplayKingdomManager.Instance.EggsInRaid.SnatchedEggs.EggsData.Count;
	}
}

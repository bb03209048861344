/*
 * Serializes the current raid into replay JSON. It builds a ReplayContainer from several sources:
 * the raid loading data, the recorded log and troops, attacker details from the player's session
 * and global params, defender details from the enemy user data, and results from the recorded
 * kingdom. It then encodes the container's Hashtable as JSON.
 */
using UnityEngine;
using System.Collections;

public class ReplayEncoder
{
	private DragonEnemyUserDataManager EnemyData  
    {
        get { return DragonLevelLoader.Instance.DragonDataForRaid.EnemyUserData; }
    }
	
	public string Encode(ReplayLog log, ReplayTroopsDescription troopUsed, IKingdomManagerForReplayRecorder recordedKingdom)
	{						
		ReplayContainer container = CreateContainer(log, troopUsed, recordedKingdom);
		Hashtable containerHashtable = container.ToHashTable();
        return JSON.JsonEncode(containerHashtable);
	}

	private ReplayContainer CreateContainer(ReplayLog log, ReplayTroopsDescription troopUsed, IKingdomManagerForReplayRecorder recordedKingdom)
	{
		return new ReplayContainer()
		{
			KingdomLoadingData = DragonLevelLoader.Instance.DragonDataForRaid.townLoadingData as KingdomLoadingDataBase,
			Log = log,
			Troops = troopUsed,
			AttackerData = CreateAttackerData(recordedKingdom.CanStealBrightsteel),
			DefenderData = CreateDefenderData(recordedKingdom.CanStealBrightsteel),
			ResultsData = CreateResultsData(recordedKingdom)
		};
	}

	private DragonReplayUserDataManager CreateAttackerData(bool canStealBrightsteel)
	{
		string attackerName = DragonSessionInformation.Instance.UserName;
		// The attacker is stored with an empty guild name. Both sides get the same brightsteel
		// flag from the recorded kingdom.
		DragonReplayDataDescriptor descriptor = new DragonReplayDataDescriptor(attackerName, string.Empty, 
            GlobalParams.Instance.PlayerXP, canStealBrightsteel);

		return new DragonReplayUserDataManager(descriptor, DragonGlobalParams.Instance.RiderFamily);
	}

	private DragonReplayUserDataManager CreateDefenderData(bool canStealBrightsteel)
	{
		DragonReplayDataDescriptor descriptor = new DragonReplayDataDescriptor(EnemyData.UserName, EnemyData.GuildName, 
            EnemyData.XP, canStealBrightsteel);

		return new DragonReplayUserDataManager(descriptor, EnemyData.RiderFamily);
	}

	private static ReplayResultsData CreateResultsData(IKingdomManagerForReplayRecorder recordedKingdom)
	{
		// The recorded kingdom's eggs are cast to EggsInRaid; their snatched eggs, together with
		// the honor gained, form the results.
		EggsInRaid eggs = recordedKingdom.Eggs as EggsInRaid;
		return new ReplayResultsData(recordedKingdom.HonorGained, eggs.SnatchedEggs);
	}
}

/*
 * Dragon-specific loading payloads that extend the base loading data for the player's kingdom, a
 * raid, a friend's kingdom and a replay. They add dragon lists, achievements, quests and replay
 * results.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LoadingDataForMyKingdom : LoadingDataForMyTown
{
	public List<UserAchievementsData> UserAchievements { get; set; }
	public List<AchievementsData> GameAchievements { get; set; }
	public QuestManager QuestManager { get; set; }
	public DailyMissionManager DailyMissionManager { get; set; }
    public DragonDataCollectionContainer dragonDataForTransactions;

    /// <summary>
    /// These collections start empty, so callers can add to them without a null check.
    /// </summary>
    public DragonLoadingDataList dragons = new DragonLoadingDataList();
	
	public RaidLootContainer lastReceivedLoot = new RaidLootContainer();
}

[System.Serializable]
public class DragonLoadingDataForRaid : LoadingDataForRaid
{
    public DragonEnemyUserDataManager EnemyUserData
    {
        get
        {
            // The as cast yields null instead of throwing when the stored user data is of another
            // manager type; the same holds for the friend and replay properties.
            return this.enemyUserData as DragonEnemyUserDataManager;
        }
    }

    public List<DragonAtEnemyKingdomLoadingData> dragons = new List<DragonAtEnemyKingdomLoadingData>();
}

[System.Serializable]
public class DragonLoadingDataForFriendKingdom : LoadingDataForFriendTown
{
    public DragonFriendUserDataManager FriendUserData 
    {
        get
        {
            return this.friendUserData as DragonFriendUserDataManager;
        }
    }
    
    public DragonLoadingDataList dragons = new DragonLoadingDataList();
}

[System.Serializable]
public class DragonLoadingDataForReplay : LoadingDataForReplay
{
    public DragonReplayUserDataManager AttackerData
    {
        get
        {
            return this.attackerData as DragonReplayUserDataManager;
        }
    }

    public DragonReplayUserDataManager DefenderData
    {
        get
        {
            return this.defenderData as DragonReplayUserDataManager;
        }
    }

    public ReplayResultsData resultsData;

    public DragonFamily family;
}

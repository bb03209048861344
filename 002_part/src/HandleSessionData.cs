/*
 * Unpacks a session container into global singletons and a new LoadingDataForMyKingdom. LoadData
 * stores the container and the raid-debug flag, then SetData applies user data, shared data and
 * game progress, then either own-town data or raid-debug data, and finally troop levels from army
 * upgrader buildings. In raid-debug mode troops and dragons go into the raid loaders instead of
 * MyKingdomLoadingData, and store data, resources, dragons and loot are left unset.
 */
using System.Collections.Generic;

public class HandleSessionData
{
    private SessionContainer container;
    private bool isLoadingForRaidDebug;

    public LoadingDataForMyKingdom MyKingdomLoadingData
    {
        get;
        private set;
    }

    public void LoadData(SessionContainer container, bool isLoadingForRaidDebug)
    {
        this.container = container;
        this.isLoadingForRaidDebug = isLoadingForRaidDebug;
        this.MyKingdomLoadingData = new LoadingDataForMyKingdom();
        // Must be set before SetData, because HandleArmyUpgradeBuilding reads townLoadingData.
        this.MyKingdomLoadingData.townLoadingData = container.myKingdomData;
        SetData();
        DragonGlobalParams.Instance.GizmosData = container.gizmosData;
        this.MyKingdomLoadingData.movingObstacles = container.myKingdomData.MovingObstacles;
    }

    private void HandleArmyUpgradeBuilding()
    {
        // The cast throws InvalidCastException if myKingdomData is not a KingdomLoadingData.
        KingdomLoadingData kingdomLoadingData = (KingdomLoadingData)MyKingdomLoadingData.townLoadingData;
        foreach (ArmyUpgraderBuildingData buildingData in kingdomLoadingData.ArmyUpgraderBuildings)
        {
            // Raid-debug mode writes levels into LevelLoader's raid troop data, and own-town mode
            // writes them into MyKingdomLoadingData.troops.
            if (isLoadingForRaidDebug)
            {
                TrySetTroopDataWhenStartingDirectlyInRaidScene(buildingData.troopsCurrentLevel);
            }
            else
            {
                SetTroopData(buildingData.troopsCurrentLevel);
            }
        }
    }

    private void SetTroopData(List<TroopLevel> troopsCurrentLevel)
    {
        foreach (TroopLevel typeLevel in troopsCurrentLevel)
        {
            // The troop type enum is passed as its int value.
            MyKingdomLoadingData.troops.SetLevel((int)typeLevel.type, typeLevel.level);
        }
    }

    private void SetData()
    {
        SetUserData();
        SetCommonData();
        if (isLoadingForRaidDebug)
        {
            SetDebugDataForEnemyTown();
        }
        else
        {
            SetDataForMyTown();
        }
        // Runs after the mode branch, so in own-town mode AddTroopDescriptions has already filled
        // MyKingdomLoadingData.troops when levels are set.
        HandleArmyUpgradeBuilding();
    }

    private void SetUserData()
    {
        GlobalParams.Instance.PlayerXP = container.userSessionInformation.xp;
        GlobalParams.Instance.Honor = container.userSessionInformation.honor;
        DragonGlobalParams.Instance.RiderFamily = container.userSessionInformation.riderFamily;
        DragonGlobalParams.Instance.InboxMessages = container.userSessionInformation.inbox;
        DragonGlobalParams.Instance.CurrentGuildMemberInfo = container.userSessionInformation.guildData;
        DragonSessionInformation.Instance.Initalize(container.userSessionInformation);
    }

    private void SetCommonData()
    {
        GlobalParams.Instance.BuildingsData = container.buildingsData.GetBuildingDataCollection();
        DragonGlobalParams.Instance.ObstaclesData = container.obstaclesData;
        DragonGlobalParams.Instance.DecorationData = container.decorationsData;
        SetGameProgress();
    }

    private void SetGameProgress()
    {
        MyKingdomLoadingData.UserAchievements = container.myAchievementsData;
        MyKingdomLoadingData.GameAchievements = container.achievementsData;
        // Quest and daily mission managers are rebuilt on every load; the mission manager also
        // takes the user's mission counters and the current mission.
        MyKingdomLoadingData.QuestManager = new QuestManager(container.questsData);
        MyKingdomLoadingData.DailyMissionManager = new DailyMissionManager();
        MyKingdomLoadingData.DailyMissionManager.SetUp(container.missionsData, container.userSessionInformation.missionCounters, container.currentMission);
    }

    private void SetDataForMyTown()
    {
        DragonGlobalParams.Instance.StoreData = container.storeData;
        container.myTroopsData.AddTroopDescriptions(MyKingdomLoadingData.troops);
        MyKingdomLoadingData.troopDatasForTransactions = container.troopsData.GetTroopsDataCollection();
        MyKingdomLoadingData.dragonDataForTransactions = container.dragonInformation;
        MyKingdomLoadingData.dragons = container.myDragonsData;
        MyKingdomLoadingData.myTownResources = container.userSessionInformation.GetMyResource();
        MyKingdomLoadingData.lastReceivedLoot = container.loot;
    }

    private void SetDebugDataForEnemyTown()
    {
        // Container troops and dragons fill the raid data only when the loaders hold no debug
        // troops or dragons of their own.
        if (!LevelLoader.Instance.HasDebugTroopsForRaid)
        {
            container.myTroopsData.AddTroopDescriptions(LevelLoader.Instance.DataForRaid.troops);
        }

        if (!DragonLevelLoader.Instance.HasDebugDragonsForRaid)
        {
            DragonLevelLoader.Instance.DragonDataForRaid.dragons = container.myDragonsData.GetLoadingDatasForRaid(container.dragonInformation);
        }
    }

    private void TrySetTroopDataWhenStartingDirectlyInRaidScene(List<TroopLevel> troopsCurrentLevel)
    {
        // Levels are written only if the raid troop list is still empty and no debug troops were
        // set.
        if (!LevelLoader.Instance.HasDebugTroopsForRaid && LevelLoader.Instance.DataForRaid.troops.Troops.Count == 0)
        {
            foreach (TroopLevel typeLevel in troopsCurrentLevel)
            {
                LevelLoader.Instance.DataForRaid.troops.SetLevel((int)typeLevel.type, typeLevel.level);
            }
        }
    }
}

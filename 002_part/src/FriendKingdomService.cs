/*
 * Fetches a friend's kingdom from "user/visitableKingdom" by user id and, on success, builds
 * LoadingData from the parsed FriendContainer. SetLoadingData has to run first, because it creates
 * the LoadingData object that SetMovingObstacles and HandleArmyUpgradeBuilding then fill with
 * obstacle subtypes and troop levels. Each reply gets new FriendContainer instances for info and
 * simulatedData before the base parses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendKingdomService : ServiceBase
{
    protected const string CALL_STRING = "user/visitableKingdom";

    public FriendKingdomService()
    {
    }

    /// <summary>
    /// An as-cast, so it is null when info holds another type or has not been created yet.
    /// </summary>
    private FriendContainer Container
    {
        get
        {
            return info as FriendContainer;
        }
    }

    public DragonLoadingDataForFriendKingdom LoadingData
    {
        get;
        private set;
    }

    public void StartService(MonoBehaviour caller, string friendUserId)
    {
        Hashtable queryString = new Hashtable();
        queryString.Add("id", friendUserId);

        RequestOnlineService(caller, CALL_STRING, DragonSessionInformation.Instance.UserId, queryString);
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        simulatedData = new FriendContainer();
        info = new FriendContainer();
        base.ProcessWebServiceResults(data, url);
    }

    protected override void SetDebugData()
    {
        simulatedData = DebugParameters.Instance.SimulatedBackend.simulatedFriendKingdom;
    }

    protected override void OnFinishSuccesService()
    {
        SetLoadingData();
        SetMovingObstacles();
        HandleArmyUpgradeBuilding();

        // The base success handling is called only after LoadingData is complete.
        base.OnFinishSuccesService();
    }

    private void SetLoadingData()
    {
        LoadingData = new DragonLoadingDataForFriendKingdom();
        LoadingData.friendUserData = new DragonFriendUserDataManager();
        LoadingData.FriendUserData.CopyDataFrom(Container.visitableUserData);
        // Troop descriptions go into LoadingData.troops; later SetTroopData calls set per-type
        // levels on that same object.
        Container.visitableTroopsData.AddTroopDescriptions(LoadingData.troops);
        LoadingData.dragons = Container.visitableDragonsData;
        LoadingData.townLoadingData = Container.visitableKingdomData;
    }

    private void SetMovingObstacles()
    {
        // Cleared first so that only the obstacle subtypes from this reply remain.
        LoadingData.movingObstacles.Clear();

        foreach (ObstacleLoadingData obstacleData in Container.visitableKingdomData.MovingObstacles)
        {
            LoadingData.movingObstacles.Add(obstacleData.subtype);
        }
    }

    private void HandleArmyUpgradeBuilding()
    {
        // Each building's troop levels are applied in list order, one building after another.
        foreach (ArmyUpgraderBuildingData building in Container.visitableKingdomData.ArmyUpgraderBuildings)
        {
            SetTroopData(building.troopsCurrentLevel);
        }
    }

    private void SetTroopData(List<TroopLevel> troopsCurrentLevel)
    {
        foreach (TroopLevel troopLevel in troopsCurrentLevel)
        {
            // The troop type enum is cast to int to index the level that SetLevel sets.
            LoadingData.troops.SetLevel((int)troopLevel.type, troopLevel.level);
        }
    }
}

/*
 * Town loader that passes its four creation callbacks unchanged to TownLoader and adds a time-gate
 * refresh to the pre-load step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MyTownLoader : TownLoader
{
    
    public MyTownLoader(Action<BasicBuildingInfo> buildingCreatedDelegate, Action<BasicUnderConstructionBuildingInfo> buildingUnderConstructionCreatedDelegate, Action<BasicObstacleInfo> obstacleCreatedDelegate, Action<BasicDecorationInfoBase> decorationCreatedDelegate) : base(buildingCreatedDelegate, buildingUnderConstructionCreatedDelegate, obstacleCreatedDelegate, decorationCreatedDelegate)
    {
      
    }

    protected override void OnPreLoadTown(TownLoadingData townData)
    {
        base.OnPreLoadTown(townData);
        // Runs after the base pre-load hook, so the update sees the data as the base left it.
        townData.UpdateTimeGates();
    }
}

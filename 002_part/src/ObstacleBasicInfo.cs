/*
 * Obstacle info whose removal time and cost are read by subtype from the global obstacle data when
 * the element loads, before the base loading runs.
 */
using UnityEngine;

public class ObstacleBasicInfo : BasicObstacleInfo
{
    private ResourceAmount removeCost;
    private float removeTime;

    private ObstaclesDataCollection ObstaclesData
    {
        get { return DragonGlobalParams.Instance.ObstaclesData; }
    }

    public override ResourceAmount RemoveCost
    {
        get { return this.removeCost; }
    }

    public override float RemovalTime
    {
        get { return this.removeTime; }
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        // If that data is absent, the time stays 0 and the cost keeps its default.
        if(this.ObstaclesData != null)
        {
            this.removeTime = this.ObstaclesData.GetRemovalTimeFromSubtype(data.SubtypeAsInt);
            this.removeCost = this.ObstaclesData.GetRemoveCostFromSubtype(data.SubtypeAsInt);
        }

        base.OnLoaded(data);
    }
}

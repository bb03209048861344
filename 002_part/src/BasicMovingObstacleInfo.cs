/*
 * Obstacle info whose removal time and cost are looked up by subtype in the global obstacle data
 * when the element loads; the model batching overrides are left empty.
 */
using UnityEngine;

public class BasicMovingObstacleInfo : BasicObstacleInfo
{
    private ResourceAmount removeCost;
    private float removeTime;

    public override void BatchNormalModel(bool updateCombinedMeshNow)
    {
    }

    public override void UnbatchNormalModel()
    {
    }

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
        // Without obstacle data, the removal time stays 0 and the cost keeps its default.
        if(this.ObstaclesData != null)
        {
            this.removeTime = this.ObstaclesData.GetRemovalTimeFromSubtype(data.SubtypeAsInt);
            this.removeCost = this.ObstaclesData.GetRemoveCostFromSubtype(data.SubtypeAsInt);
        }

        base.OnLoaded(data);
    }
}

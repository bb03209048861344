/*
 * Trap info whose removal time and cost come from the captured victim's subtype rather than the
 * trap's own, so the trap takes on the hunted obstacle's values.
 */
using UnityEngine;

public class TrapObstacleBasicInfo : BasicObstacleInfo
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
        // data must be a TrapObstacleLoadingData; anything else leaves trapData null, and reading
        // Victim throws.
        var trapData = data as TrapObstacleLoadingData;
        this.removeTime = this.ObstaclesData.GetRemovalTimeFromSubtype((int)trapData.Victim);
        this.removeCost = this.ObstaclesData.GetRemoveCostFromSubtype((int)trapData.Victim);

        base.OnLoaded(data);
    }
}

/*
 * Capacity for a building in the player's own town comes from its level data and is the same for
 * every resource type.
 */
using UnityEngine;

public class ResourceContainerForMyTownBuilding : ResourceContainerForBuilding
{
    public ResourceContainerForMyTownBuilding(BasicBuildingInfo parent) : base(parent) {}
    
    /// <summary>
    /// Logs a warning and returns 0 when the level data is not ResourceBuildingLevelData.
    /// </summary>
    protected override int GetBuildingCapacity(int resourceType, ResourceAmountList parentResourceAmounts)
    {
        ResourceBuildingLevelData data = ParentBuilding.LevelData as ResourceBuildingLevelData;
        if(data != null)
        {
            return data.Capacity;
        }
        else
        {
            Debug.LogWarning("LevelData is invalid for a resource building", parent);
        }
        return 0;
    }
}

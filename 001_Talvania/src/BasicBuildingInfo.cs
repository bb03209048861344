using UnityEngine;

/// <summary>
/// The data of a building: its level and, from the game data of its subtype, the stats of that
/// level and of the next and highest ones.
/// </summary>
public abstract class BasicBuildingInfo : BasicAttackableElementInfo
{
    [SerializeField]
    private BuildingType buildingTypeForEnemyKingdom;

    public ElementType ElementType
    {
        get { return ElementType.Building; }
    }

    /// <summary>
    /// What troops and dragons of a raid take the building for when they pick targets.
    /// </summary>
    public BuildingType BuildingTypeForEnemyKigdom
    {
        get { return buildingTypeForEnemyKingdom; }
    }

    public int Level
    {
        get { return ((BuildingLoadingData)LoadingData).level; }
    }

    public BuildingData Data
    {
        get { return GlobalParams.Instance.BuildingsData.GetData(Subtype); }
    }

    public BuildingLevelData LevelData
    {
        get { return Data.GetLevelData(Level); }
    }

    /// <summary>
    /// Null at the highest level.
    /// </summary>
    public BuildingLevelData NextLevelData
    {
        get { return Data.GetLevelData(Level + 1); }
    }

    public BuildingLevelData HighestLevelData
    {
        get { return Data.GetLevelData(Data.LevelCount); }
    }

    public override int MaxHealth
    {
        get { return LevelData.HitPoints; }
    }

    /// <summary>
    /// Set for buildings that join their neighbours, such as walls.
    /// </summary>
    public BlockingBuildingConnections BlockingBuildingConnections { get; set; }
}

using System;
using UnityEngine;

/// <summary>
/// Instantiates the elements of a town from its loading data, through the prefabs of the current
/// TownManager. Each element is placed on its tiles, its basic info and then its behaviour are
/// given the data, and the delegate of its kind is told of it.
/// </summary>
[System.Serializable]
public class TownLoader
{
    private Action<BasicBuildingInfo> buildingCreatedDelegate;
    private Action<BasicUnderConstructionBuildingInfo> buildingUnderConstructionCreatedDelegate;
    private Action<BasicObstacleInfo> obstacleCreatedDelegate;
    private Action<BasicDecorationInfoBase> decorationCreatedDelegate;

    public TownLoader(Action<BasicBuildingInfo> buildingCreatedDelegate, Action<BasicUnderConstructionBuildingInfo> buildingUnderConstructionCreatedDelegate, Action<BasicObstacleInfo> obstacleCreatedDelegate, Action<BasicDecorationInfoBase> decorationCreatedDelegate)
    {
        this.buildingCreatedDelegate = buildingCreatedDelegate;
        this.buildingUnderConstructionCreatedDelegate = buildingUnderConstructionCreatedDelegate;
        this.obstacleCreatedDelegate = obstacleCreatedDelegate;
        this.decorationCreatedDelegate = decorationCreatedDelegate;
    }

    private OriginalBuildings Originals
    {
        get { return TownManager.Instance.OriginalBuidings; }
    }

    public void LoadTown(TownLoadingData townData)
    {
        OnPreLoadTown(townData);

        foreach (BuildingLoadingData data in townData.BuildingsData)
        {
            LoadBuilding(data);
        }
        foreach (ElementLoadingData data in townData.ElementsUnderConstructionData)
        {
            LoadBuildingUnderConstruction(data);
        }
        foreach (ObstacleLoadingData data in townData.ObstaclesData)
        {
            LoadObstacle(data);
        }
        foreach (DecorationLoadingData data in townData.DecorationsData)
        {
            LoadDecoration(data);
        }
    }

    /// <summary>
    /// Runs before the town is loaded.
    /// </summary>
    protected virtual void OnPreLoadTown(TownLoadingData townData)
    {
    }

    public BasicBuildingInfo LoadBuilding(BuildingLoadingData data)
    {
        BasicBuildingInfo info = (BasicBuildingInfo)LoadElement(Originals.InstantiateBuilding(data.SubtypeAsInt), data);
        buildingCreatedDelegate(info);
        return info;
    }

    /// <summary>
    /// The scaffolding takes the size of the building it becomes.
    /// </summary>
    public BasicUnderConstructionBuildingInfo LoadBuildingUnderConstruction(ElementLoadingData data)
    {
        GameObject instance = Originals.InstantiateBuildingUnderConstruction(Originals.GetBuildingSize(data.SubtypeAsInt));
        BasicUnderConstructionBuildingInfo info = (BasicUnderConstructionBuildingInfo)LoadElement(instance, data);
        buildingUnderConstructionCreatedDelegate(info);
        return info;
    }

    public BasicObstacleInfo LoadObstacle(ObstacleLoadingData data)
    {
        BasicObstacleInfo info = (BasicObstacleInfo)LoadElement(Originals.InstantiateObstacle(data.SubtypeAsInt), data);
        obstacleCreatedDelegate(info);
        return info;
    }

    public BasicDecorationInfoBase LoadDecoration(DecorationLoadingData data)
    {
        BasicDecorationInfoBase info = (BasicDecorationInfoBase)LoadElement(Originals.InstantiateDecoration(data.SubtypeAsInt), data);
        decorationCreatedDelegate(info);
        return info;
    }

    /// <summary>
    /// The basic info sits on another object than the element's behaviour, which gets the data
    /// after it. A behaviour that put itself under its model on waking (a walking creature) is
    /// found through the model, the root of the element.
    /// </summary>
    private BasicElementInfo LoadElement(GameObject instance, ElementLoadingData data)
    {
        GameObject root = instance.transform.root.gameObject;
        BasicElementInfo info = root.GetComponentInChildren<BasicElementInfo>();
        SceneElementUtils.Locate(root, data.lowestTile, info.Size);
        info.OnLoaded(data);
        instance.SendMessage("OnLoaded", data, SendMessageOptions.DontRequireReceiver);
        return info;
    }
}

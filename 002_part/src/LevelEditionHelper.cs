/*
 * Collects the buildings and obstacles placed in the open scene, turns each into loading data, and
 * warns about positions outside the gameplay area. Each item is handed to subscribers through the
 * AddBuilding and AddObstacle events, and the scene object is then hidden. Initialize with no
 * arguments publishes the scene's buildings and obstacles; the overload publishes the scene
 * obstacles but replaces the scene buildings with a supplied list. Handlers must be attached
 * before either Initialize call, because the events are invoked without a null check and would
 * throw NullReferenceException.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelEditionHelper
{
	#region Events

	public event System.Action<BuildingLoadingData> AddBuilding;
	public event System.Action<ObstacleLoadingData> AddObstacle;

	#endregion

	#region Fields

	private LevelEditionBuilding[] levelEditionBuildings;
	private LevelEditionObstacle[] levelEditionObstacles;

	#endregion

	#region Methods

	public void Initialize()
	{
		FindLevelEditionElements();
		AddBuildings();
		AddObstacles();
	}

	public void Initialize(List<BuildingLoadingData> overrideBuildings)
	{
		FindLevelEditionElements();
		AddObstacles();
		// The scene buildings are not published on this path, so they are hidden here; the
		// obstacles were already hidden by AddObstacles.
		DesactiveLevelEditionElements();
		AddBuildings(overrideBuildings);
	}
	
	private void FindLevelEditionElements()
	{
		// FindObjectsOfType skips inactive objects, so elements hidden by an earlier run are not
		// found again.
		levelEditionBuildings = Object.FindObjectsOfType (typeof(LevelEditionBuilding)) as LevelEditionBuilding[];
		levelEditionObstacles = Object.FindObjectsOfType (typeof(LevelEditionObstacle)) as LevelEditionObstacle[];
	}
	
	private void DesactiveLevelEditionElements()
	{
		foreach (LevelEditionBuilding building in levelEditionBuildings)
		{
			building.gameObject.SetActive(false);
		}
		foreach (LevelEditionObstacle obstacle in levelEditionObstacles)
		{
			obstacle.gameObject.SetActive(false);
		}
	}

	private void AddObstacles()
	{
		foreach (LevelEditionObstacle obstacle in levelEditionObstacles)
		{
			ObstacleLoadingData obstacleData = obstacle.GetLoadingData();
			CheckData(obstacleData);
			AddObstacle.Invoke(obstacleData);
			obstacle.gameObject.SetActive(false);
		}
	}

	private void AddBuildings()
	{
		foreach (LevelEditionBuilding building in levelEditionBuildings)
		{
			BuildingLoadingData buildingData = building.GetLoadingData();
			CheckData (buildingData);
			AddBuilding.Invoke(buildingData);
			building.gameObject.SetActive(false);
		}
	}

	public void AddBuildings(List<BuildingLoadingData> listBuildingLoadingData)
	{
		// Each entry is checked and published but nothing is hidden, since these entries have no
		// scene object.
		foreach(ElementLoadingData data in listBuildingLoadingData)
		{
			CheckData(data as BuildingLoadingData);
			AddBuilding.Invoke(data as BuildingLoadingData);
		}
	}

	private void CheckData(ElementLoadingData data)
	{
		// An out-of-area position only logs a warning; the element is still published.
		if (!data.lowestTile.IsInsideGameplayArea)
		{
			string readableName;
			if (data is BuildingLoadingData)
			{
				readableName = Locator.ReadableNameProvider.GetBuildingName(data.SubtypeAsInt);
			}
			else
			{
				readableName = Locator.ReadableNameProvider.GetObstacleName(data.SubtypeAsInt);
			}
			Debug.LogWarning("Element " + readableName + " has an invalid position: " + data.lowestTile);
		}
	}

	#endregion
}

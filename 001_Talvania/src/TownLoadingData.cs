using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The layout of a town: its buildings, obstacles, decorations and elements under construction.
/// Subclasses fill it through the Add methods, from the server's data or from the scene.
/// </summary>
[System.Serializable]
public abstract class TownLoadingData : IContainer, IContainerToHashtable
{
	private List<BuildingLoadingData> buildingsData = new List<BuildingLoadingData>();
	private List<ObstacleLoadingData> obstaclesData = new List<ObstacleLoadingData>();
	private List<DecorationLoadingData> decorationsData = new List<DecorationLoadingData>();
	private List<ElementLoadingData> elementsUnderConstructionData = new List<ElementLoadingData>();

	public List<BuildingLoadingData> BuildingsData
	{
		get { return buildingsData; }
	}

	public List<ObstacleLoadingData> ObstaclesData
	{
		get { return obstaclesData; }
	}

	public List<DecorationLoadingData> DecorationsData
	{
		get { return decorationsData; }
	}

	public List<ElementLoadingData> ElementsUnderConstructionData
	{
		get { return elementsUnderConstructionData; }
	}

	/// <summary>
	/// Every element of the town that can be waiting on a time gate.
	/// </summary>
	private IEnumerable<ElementLoadingData> AllElements
	{
		get
		{
			foreach (BuildingLoadingData building in buildingsData)
			{
				yield return building;
			}
			foreach (ElementLoadingData element in elementsUnderConstructionData)
			{
				yield return element;
			}
			foreach (ObstacleLoadingData obstacle in obstaclesData)
			{
				yield return obstacle;
			}
			foreach (DecorationLoadingData decoration in decorationsData)
			{
				yield return decoration;
			}
		}
	}

	public abstract BuildingLoadingData CreateBuildingLoadingData(int buildingSubtype, string id, Tile lowestTile);

	protected void AddBuilding(BuildingLoadingData building)
	{
		buildingsData.Add(building);
	}

	protected void AddObstacle(ObstacleLoadingData obstacle)
	{
		obstaclesData.Add(obstacle);
	}

	protected void AddDecoration(DecorationLoadingData decoration)
	{
		decorationsData.Add(decoration);
	}

	protected void AddUnderConstructionElement(ElementLoadingData element)
	{
		elementsUnderConstructionData.Add(element);
	}

	public int GetNumberOfBuildingsOfSubtype(int subtype)
	{
		int count = 0;
		foreach (BuildingLoadingData building in buildingsData)
		{
			if (building.SubtypeAsInt == subtype)
			{
				count++;
			}
		}
		foreach (ElementLoadingData element in elementsUnderConstructionData)
		{
			if (element.SubtypeAsInt == subtype)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Of the waits that keep a builder busy (constructions, upgrades and obstacle hunts), the one
	/// that is cheapest to skip now. The element that owns it is given out; both are null when no
	/// builder is busy.
	/// </summary>
	public ResourceAmount GetLowestCostAmongActiveTimeGates(out ElementLoadingData elementToSkip)
	{
		elementToSkip = null;
		ResourceAmount lowestCost = null;
		foreach (ElementLoadingData element in AllElements)
		{
			TimeGate timeGate = element.timeGate;
			if (timeGate != null && timeGate.IsActive && (timeGate.Type == TimeGateType.Upgrade || timeGate.Type == TimeGateType.Hunting))
			{
				ResourceAmount cost = timeGate.CurrentSkipCost;
				if (lowestCost == null || cost.amount < lowestCost.amount)
				{
					lowestCost = cost;
					elementToSkip = element;
				}
			}
		}
		return lowestCost;
	}

	/// <summary>
	/// Brings the elapsed time of every element's time gate up to now.
	/// </summary>
	public void UpdateTimeGates()
	{
		foreach (ElementLoadingData element in AllElements)
		{
			if (element.timeGate != null)
			{
				_ = element.timeGate.ElapsedTimeInSeconds;
			}
		}
	}

	public virtual void OnDataPopulated()
	{
	}

	public virtual Hashtable ToHashTable()
	{
		return new Hashtable();
	}
}

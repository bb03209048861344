using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs that a town's elements are copies of: the buildings by subtype, the scaffoldings by
/// size, the obstacles and decorations by subtype. Each prefab holds its basic info in itself or
/// in a child. The prefabs keep one set of values for every level.
/// </summary>
[System.Serializable]
public class OriginalBuildings
{
	[SerializeField]
	private List<GameObject> buildings = new List<GameObject>();
	[SerializeField]
	private List<GameObject> buildingsUnderConstruction = new List<GameObject>();
	[SerializeField]
	private List<GameObject> obstacles = new List<GameObject>();
	[SerializeField]
	private List<GameObject> decorations = new List<GameObject>();

	public BuildingType GetBuildingTypeBySubtype(int subtype)
	{
		return GetBuildingInfo(subtype).BuildingTypeForEnemyKigdom;
	}

	public int GetBuildingSize(int subtype)
	{
		return GetBuildingInfo(subtype).Size;
	}

	public int GetDefensiveBuildingRangeInTiles(int subtype, int level)
	{
		return ((BasicDefensiveBuildingInfo)GetBuildingInfo(subtype)).EffectRadiusInTiles;
	}

	public int GetArmedBuildingDamagePerSecond(int subtype, int level)
	{
		return ((BasicDamageProducerBuildingInfo)GetBuildingInfo(subtype)).InflictedDamagePerSecond;
	}

	/// <summary>
	/// A copy of the building's model alone, without the behaviour it has in a town; the UI shows
	/// it as a preview. Only a model for the town is added to its batch.
	/// </summary>
	public GameObject InstantiateBuildingModel(int subtype, int level, bool addToBatch)
	{
		GameObject model = (GameObject)Object.Instantiate(GetBuildingInfo(subtype).gameObject);
		model.transform.parent = null;
		if (addToBatch)
		{
			TownManager.Instance.Batching.AddMeshFiltersToBatch(model, true);
		}
		return model;
	}

	public GameObject InstantiateBuilding(int subtype)
	{
		return Instantiate(Find<BasicBuildingInfo>(buildings, subtype), "building", subtype);
	}

	public GameObject InstantiateObstacle(int subtype)
	{
		return Instantiate(Find<BasicObstacleInfo>(obstacles, subtype), "obstacle", subtype);
	}

	public GameObject InstantiateDecoration(int subtype)
	{
		return Instantiate(Find<BasicDecorationInfoBase>(decorations, subtype), "decoration", subtype);
	}

	public GameObject InstantiateBuildingUnderConstruction(int size)
	{
		foreach (GameObject prefab in buildingsUnderConstruction)
		{
			if (GetInfo<BasicUnderConstructionBuildingInfo>(prefab).Size == size)
			{
				return (GameObject)Object.Instantiate(prefab);
			}
		}
		throw new KeyNotFoundException("No scaffolding prefab of size " + size);
	}

	private BasicBuildingInfo GetBuildingInfo(int subtype)
	{
		GameObject prefab = Find<BasicBuildingInfo>(buildings, subtype);
		if (prefab == null)
		{
			throw new KeyNotFoundException("No building prefab of subtype " + subtype);
		}
		return GetInfo<BasicBuildingInfo>(prefab);
	}

	private static GameObject Find<T>(List<GameObject> prefabs, int subtype) where T : BasicElementInfo
	{
		foreach (GameObject prefab in prefabs)
		{
			T info = GetInfo<T>(prefab);
			if (info != null && info.Subtype == subtype)
			{
				return prefab;
			}
			// A creature's info is on the model it makes when it wakes; the creature knows its
			// subtype.
			PlaceableMovingObstacle creature = prefab.GetComponent<PlaceableMovingObstacle>();
			if (info == null && creature != null && creature.Subtype == subtype)
			{
				return prefab;
			}
		}
		return null;
	}

	/// <summary>
	/// The basic info of the prefab, also when the prefab is kept inactive.
	/// </summary>
	private static T GetInfo<T>(GameObject prefab) where T : BasicElementInfo
	{
		T[] infos = prefab.GetComponentsInChildren<T>(true);
		return infos.Length > 0 ? infos[0] : null;
	}

	private static GameObject Instantiate(GameObject prefab, string kind, int subtype)
	{
		if (prefab == null)
		{
			throw new KeyNotFoundException("No " + kind + " prefab for " + subtype);
		}
		return (GameObject)Object.Instantiate(prefab);
	}
}

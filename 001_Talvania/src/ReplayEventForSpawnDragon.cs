using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A dragon was deployed: besides the troop's data, its type, family and hit points, so that the
/// replayed dragon looks and lasts as it did.
/// </summary>
[Serializable]
public class ReplayEventForSpawnDragon : ReplayEventForSpawnTroop
{
	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int currentType;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int family;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int maxHitPoints;

	public int CurrentType
	{
		get
		{
			return currentType;
		}
		set
		{
			currentType = value;
		}
	}

	public int Family
	{
		get
		{
			return family;
		}
		set
		{
			family = value;
		}
	}

	public int MaxHitPoints
	{
		get
		{
			return maxHitPoints;
		}
		set
		{
			maxHitPoints = value;
		}
	}

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = ReplayTownManager.Instance.SpawnDragon(this);
	}

	public override string ToString()
	{
		return base.ToString() + " [CurrentType=" + currentType + ", Family=" + family + ", MaxHitPoints=" + maxHitPoints + "]";
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("currentType", currentType);
		hashtable.Add("family", family);
		hashtable.Add("maxHitPoints", maxHitPoints);
		return hashtable;
	}
}

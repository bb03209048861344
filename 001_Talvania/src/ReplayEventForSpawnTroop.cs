/*
 * Records a troop's deployment. On replay, the replay town manager is asked to bring in a troop
 * from the stored position, level and subtype, and what it makes comes back as the new element.
 * The fields are protected so the dragon spawn event can extend this data.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A troop was deployed: the replay town brings one of the same subtype and level in at the same
/// position.
/// </summary>
[Serializable]
public class ReplayEventForSpawnTroop : ReplayEventBase
{
	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	protected Vector3Container position = new Vector3Container();

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 1)]
	protected int level = 1;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int subTypeAsInt;

	public Vector3 Position
	{
		get
		{
			return position.Vector;
		}
		set
		{
			position.Vector = value;
		}
	}

	public int Level
	{
		get
		{
			return level;
		}
		set
		{
			level = value;
		}
	}

	public int SubTypeAsInt
	{
		get
		{
			return subTypeAsInt;
		}
		set
		{
			subTypeAsInt = value;
		}
	}

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		// The element argument is ignored because the troop does not exist yet. The base manager
		// returns null, so nothing joins the replay unless a subclass spawns the troop.
		newElement = ReplayTownManager.Instance.SpawnTroop(this);
	}

	public override string ToString()
	{
		return base.ToString() + ", Position=" + Position + ", Level=" + level + ", SubType=" + subTypeAsInt + "]";
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("position", position.ToHashTable());
		hashtable.Add("level", level);
		hashtable.Add("subTypeAsInt", subTypeAsInt);
		return hashtable;
	}
}

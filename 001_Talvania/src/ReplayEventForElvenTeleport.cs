/*
 * Records where an elf teleported, and on replay moves the element with the event's id to that
 * spot. The position is held in a Vector3Container, so it is saved as a nested table.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// An elf teleported: the replayed troop appears at the same position.
/// </summary>
[Serializable]
public class ReplayEventForElvenTeleport : ReplayEventBase
{
	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	private Vector3Container position = new Vector3Container();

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

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		// An element missing from the replay is skipped, and no new element is returned.
		if (element != null)
		{
			element.Teleport(Position);
		}
	}

	public override string ToString()
	{
		return base.ToString() + ", Position=" + Position + "]";
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("position", position.ToHashTable());
		return hashtable;
	}
}

using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A dragon set off for a destination, and how it was moving: on its own after a target, or
/// steered forwards or backwards by a spell.
/// </summary>
[Serializable]
public class ReplayEventForMoveDragon : ReplayEventBase
{
	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	private Vector3Container destination = new Vector3Container();

	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	private Vector3Container targetPosition = new Vector3Container();

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = MoveTroopType.Troop)]
	private MoveTroopType moveType;

	public Vector3 Destination
	{
		get
		{
			return destination.Vector;
		}
		set
		{
			destination.Vector = value;
		}
	}

	public Vector3 TargetPosition
	{
		get
		{
			return targetPosition.Vector;
		}
		set
		{
			targetPosition.Vector = value;
		}
	}

	public MoveTroopType MoveType
	{
		get
		{
			return moveType;
		}
		set
		{
			moveType = value;
		}
	}

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		if (element != null)
		{
			element.MoveDragon(Destination, TargetPosition, moveType);
		}
	}

	public override string ToString()
	{
		return base.ToString() + ", Destination=" + Destination + ", TargetPosition=" + TargetPosition + ", MoveType=" + moveType + "]";
	}

	/// <summary>
	/// The move type is written as its enum name, as it is read.
	/// </summary>
	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("destination", destination.ToHashTable());
		hashtable.Add("targetPosition", targetPosition.ToHashTable());
		hashtable.Add("moveType", moveType.ToString());
		return hashtable;
	}
}

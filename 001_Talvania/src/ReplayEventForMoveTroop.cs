/*
 * Records a troop setting off: where it was heading, the position of the target it was after and
 * whether it could attack on arrival. Replay hands all three to the element so the troop repeats
 * the walk, and both positions are saved as nested tables.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A troop set off for a destination, towards the target it was after and whether it could attack
/// it on arrival.
/// </summary>
[Serializable]
public class ReplayEventForMoveTroop : ReplayEventBase
{
	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	private Vector3Container destination = new Vector3Container();

	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	private Vector3Container targetPosition = new Vector3Container();

	/// <summary>
	/// The flag is saved as a plain bool and falls back to false when the kept data lacks it.
	/// </summary>
	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = false)]
	private bool canAttack;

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

	public bool CanAttack
	{
		get
		{
			return canAttack;
		}
		set
		{
			canAttack = value;
		}
	}

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		// Only an element still in the replay moves. Otherwise nothing happens and no element is
		// created.
		if (element != null)
		{
			element.MoveTroop(Destination, TargetPosition, canAttack);
		}
	}

	public override string ToString()
	{
		return base.ToString() + ", Destination=" + Destination + ", TargetPosition=" + TargetPosition + ", CanAttack=" + canAttack + "]";
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("destination", destination.ToHashTable());
		hashtable.Add("targetPosition", targetPosition.ToHashTable());
		hashtable.Add("canAttack", canAttack);
		return hashtable;
	}
}

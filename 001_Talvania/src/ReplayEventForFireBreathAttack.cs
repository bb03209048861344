/*
 * Records a dragon's fire breath toward a target point. On replay, the element breathes there for
 * the span the event recorded.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A dragon breathed fire at a point from EventTime to EndTime.
/// </summary>
[Serializable]
public class ReplayEventForFireBreathAttack : ReplayEventWithDuration
{
	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	private Vector3Container targetPosition = new Vector3Container();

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

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		if (element != null)
		{
			// The length is worked out, not stored: an event from 12.5 to 15 seconds breathes for
			// 2.5 seconds, using the inherited EndTime.
			element.FireBreath(TargetPosition, EndTime - EventTime);
		}
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("targetPosition", targetPosition.ToHashTable());
		return hashtable;
	}
}

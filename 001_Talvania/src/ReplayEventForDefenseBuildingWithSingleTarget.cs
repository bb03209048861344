/*
 * Replays a defense building shot at a single target. It carries the target id from the backend
 * and, on playback, makes the element attack that target without creating a new element.
 */
using UnityEngine;
using System.Collections;

public class ReplayEventForDefenseBuildingWithSingleTarget : ReplayEventBase
{
	[DataSource(DataSourceType.Backend, defaultValue="")]
	[SerializeField]
	protected string targetId;

	public string TargetId
	{
		get
		{
			return targetId;
		}

		set
		{
			targetId = value;
		}
	}

	public override void PlayEvent (SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		element.AttackTarget (targetId);
	}

	public override string ToString ()
	{
		return base.ToString () + ", TargetId=" + TargetId + "]";
	}

	public override Hashtable ToHashTable ()
	{
		Hashtable hashtable = base.ToHashTable ();
		// Hashtable.Add throws if the base table already has a targetId key.
		hashtable.Add ("targetId", targetId);

		return hashtable;
	}
}

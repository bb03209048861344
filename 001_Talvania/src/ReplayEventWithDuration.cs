/*
 * Base for replay events that span time: adds a backend-sourced end time, defaulting to 0, and
 * appends it to ToString and the hashtable form.
 */
using UnityEngine;
using System.Collections;

public abstract class ReplayEventWithDuration : ReplayEventBase {

	[SerializeField]
	[DataSource(DataSourceType.Backend,
	            defaultValue = 0f)]
	protected float endTime;
	
	protected ReplayEventWithDuration ()
	{
	}

	public float EndTime {
		get {
			return endTime;
		}
		set {
			endTime = value;
		}
	}

	public override string ToString ()
	{
		return base.ToString () +
			", EndTime=" + EndTime + "]";
	}

	public override Hashtable ToHashTable() {
		Hashtable ht = base.ToHashTable();
		// Hashtable.Add throws if the base table already holds an "endTime" key.
		ht.Add("endTime", endTime);
		return ht;
	}

}

using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One thing that happened in a raid: what it was, when (raid time in seconds) and to which
/// element. A replay plays it back on that element. The fields are kept under their own names, so
/// a kept replay is read back by InformationContainerPopulator.
/// </summary>
[Serializable]
public abstract class ReplayEventBase : IContainer, IContainerToHashtable
{
	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = ReplayEventType.Damage)]
	protected ReplayEventType eventType;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0f)]
	protected float eventTime;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string elementId = string.Empty;

	public ReplayEventType EventType
	{
		get
		{
			return eventType;
		}
		set
		{
			eventType = value;
		}
	}

	public float EventTime
	{
		get
		{
			return eventTime;
		}
		set
		{
			eventTime = value;
		}
	}

	public string ElementId
	{
		get
		{
			return elementId;
		}
		set
		{
			elementId = value;
		}
	}

	/// <summary>
	/// Plays the event on its element. An event that brings a new element into the town hands it
	/// back in newElement; the others give null.
	/// </summary>
	public abstract void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement);

	/// <summary>
	/// The bracket is left open: subclasses append their fields and close it.
	/// </summary>
	public override string ToString()
	{
		return GetType().Name + " [EventType=" + eventType + ", EventTime=" + eventTime + ", ElementId=" + elementId;
	}

	/// <summary>
	/// The type is written as its enum name, as it is read.
	/// </summary>
	public virtual Hashtable ToHashTable()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("eventType", eventType.ToString());
		hashtable.Add("eventTime", eventTime);
		hashtable.Add("elementId", elementId);
		return hashtable;
	}

	public void OnDataPopulated()
	{
	}
}

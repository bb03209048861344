using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The events of a raid in the order of their times, and how long the raid lasted. Events are
/// recorded when they end, so one with a duration or a move dated to its last sample can come in
/// after later ones: each is put in its place by time, after those of the same time.
/// </summary>
[Serializable]
public class ReplayLog : IContainer, IContainerToHashtable
{
	private const string DURATION_IN_SECONDS = "durationInSeconds";
	private const string EVENTS = "events";
	private const string EVENT_TYPE = "eventType";

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0f)]
	private float durationInSeconds;

	/// <summary>
	/// The events as they are kept; OnDataPopulated reads each by its type.
	/// </summary>
	[DataSource(DataSourceType.Backend)]
	private List<Hashtable> events = new List<Hashtable>();

	private List<ReplayEventBase> replayEvents = new List<ReplayEventBase>();

	public float DurationInSeconds
	{
		get
		{
			return durationInSeconds;
		}
		set
		{
			durationInSeconds = value;
		}
	}

	public List<ReplayEventBase> Events
	{
		get
		{
			return replayEvents;
		}
	}

	public void AddEvent(ReplayEventBase replayEvent)
	{
		int index = replayEvents.Count;
		while (index > 0 && replayEvents[index - 1].EventTime > replayEvent.EventTime)
		{
			index--;
		}
		replayEvents.Insert(index, replayEvent);
	}

	public Hashtable ToHashTable()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add(DURATION_IN_SECONDS, durationInSeconds);
		hashtable.Add(EVENTS, ListUtils.GetListOfHashTables(replayEvents));
		return hashtable;
	}

	/// <summary>
	/// An event of a type this game doesn't know, or that can't be read, is left out with a
	/// warning.
	/// </summary>
	public void OnDataPopulated()
	{
		replayEvents = new List<ReplayEventBase>();
		InformationContainerPopulator populator = new InformationContainerPopulator();
		foreach (Hashtable eventData in events)
		{
			ReplayEventBase replayEvent = CreateEvent(eventData[EVENT_TYPE] as string);
			if (replayEvent != null && populator.Populate(replayEvent, eventData, null))
			{
				AddEvent(replayEvent);
			}
			else
			{
				Debug.LogWarning("Replay event not valid: " + JSON.JsonEncode(eventData));
			}
		}
		events = new List<Hashtable>();
	}

	private static ReplayEventBase CreateEvent(string eventTypeName)
	{
		if (eventTypeName == null || !Enum.IsDefined(typeof(ReplayEventType), eventTypeName))
		{
			return null;
		}

		switch ((ReplayEventType)Enum.Parse(typeof(ReplayEventType), eventTypeName))
		{
			case ReplayEventType.Damage:
				return new ReplayEventForElementReceivedDamage();
			case ReplayEventType.SpawnTroop:
				return new ReplayEventForSpawnTroop();
			case ReplayEventType.SpawnDragon:
				return new ReplayEventForSpawnDragon();
			case ReplayEventType.MoveTroop:
				return new ReplayEventForMoveTroop();
			case ReplayEventType.MoveDragon:
				return new ReplayEventForMoveDragon();
			case ReplayEventType.FireBreath:
				return new ReplayEventForFireBreathAttack();
			case ReplayEventType.DragonSkill:
				return new ReplayEventForDragonSkill();
			case ReplayEventType.RecoverHealth:
				return new ReplayEventForRecoverHealth();
			case ReplayEventType.ElvenTeleport:
				return new ReplayEventForElvenTeleport();
			case ReplayEventType.ShowCriticalMessage:
				return new ReplayEventForShowCriticalMessage();
			case ReplayEventType.PaladinHealAbility:
				return new ReplayEventForPaladinHealAbility();
			case ReplayEventType.DefenseBuildingWithSingleTarget:
				return new ReplayEventForDefenseBuildingWithSingleTarget();
			case ReplayEventType.DisableBuilding:
				return new ReplayEventForDesableBuilding();
			case ReplayEventType.UnicornDisableBuilding:
				return new ReplayEventForUnicornDisableBuildingAbility();
			default:
				return null;
		}
	}
}

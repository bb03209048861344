using System;
using UnityEngine;

/// <summary>
/// Plays a recorded raid: as the replay's time goes by, each event whose time has come is handed
/// over to be played, in the order of their times, until the raid's duration is over.
/// </summary>
public class ReplayPlayer
{
	private ReplayLog log;
	private float raidTimeLimitInSeconds;
	private Action<ReplayEventBase> playEventDelegate;
	private int nextEventIndex;

	public ReplayPlayer(ReplayLog log, float raidTimeLimitInSeconds, Action<ReplayEventBase> playEventDelegate)
	{
		this.log = log;
		this.raidTimeLimitInSeconds = raidTimeLimitInSeconds;
		this.playEventDelegate = playEventDelegate;
	}

	/// <summary>
	/// The raid time reached by the replay, in seconds.
	/// </summary>
	public float CurrentTime { get; private set; }

	/// <summary>
	/// What the raid's timer showed at this point of the raid.
	/// </summary>
	public float TimeLeft
	{
		get { return Mathf.Max(0f, raidTimeLimitInSeconds - CurrentTime); }
	}

	/// <summary>
	/// Every event is played and the raid's duration is over.
	/// </summary>
	public bool IsFinished
	{
		get { return nextEventIndex >= log.Events.Count && CurrentTime >= log.DurationInSeconds; }
	}

	/// <summary>
	/// Moves the replay on, never past the raid's end; the events of the time gone by are played.
	/// </summary>
	public void Advance(float deltaTime)
	{
		CurrentTime = Mathf.Min(CurrentTime + deltaTime, Mathf.Max(log.DurationInSeconds, LastEventTime));
		while (nextEventIndex < log.Events.Count && log.Events[nextEventIndex].EventTime <= CurrentTime)
		{
			ReplayEventBase replayEvent = log.Events[nextEventIndex];
			nextEventIndex++;
			playEventDelegate(replayEvent);
		}
	}

	private float LastEventTime
	{
		get { return log.Events.Count > 0 ? log.Events[log.Events.Count - 1].EventTime : 0f; }
	}
}

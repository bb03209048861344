using System;
using UnityEngine;

/// <summary>
/// Times a building's boost. SetUp takes the boost's saved time gate (null when none runs) to
/// resume it; Start begins a new boost of the set duration. onEnded is called once when a running
/// boost runs out, not when it is stopped.
/// </summary>
public class Booster
{
	public Action onEnded;

	private TimeGate timeGate = new TimeGate();
	private int duration;
	private bool wasActive;

	public bool IsActive
	{
		get { return timeGate.IsActive; }
	}

	/// <summary>
	/// Seconds left, rounded up; 0 when no boost runs.
	/// </summary>
	public int RemainingTime
	{
		get { return IsActive ? Mathf.CeilToInt(timeGate.RemainingTimeInSeconds) : 0; }
	}

	/// <summary>
	/// The multiplier is the one the building works at while boosted; the building applies it.
	/// </summary>
	public void SetUp(TimeGate savedTimeGate, int duration, int multiplier)
	{
		this.timeGate = savedTimeGate ?? new TimeGate();
		this.duration = duration;
		wasActive = IsActive;
	}

	public void Start()
	{
		timeGate.Start(TimeGateType.Boost, duration);
		wasActive = true;
	}

	public void Stop()
	{
		timeGate.End();
		wasActive = false;
	}

	public void Update()
	{
		if (wasActive && !IsActive)
		{
			wasActive = false;
			if (onEnded != null)
			{
				onEnded();
			}
		}
	}
}

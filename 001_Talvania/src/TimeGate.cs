using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A wait of a given duration (a construction, an upgrade, a hatch, a cooldown...). The elapsed
/// time runs with the game time, AccelerationTime times as fast, and can be skipped for a cost
/// that grows with the remaining time.
/// </summary>
[Serializable]
public class TimeGate : IContainer, IContainerToHashtable
{
	private const string TYPE = "type";
	private const string DURATION = "duration";
	private const string ELAPSED_TIME = "elapsedTime";
	private const string IS_ACTIVE = "isActive";

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = TimeGateType.Upgrade)]
	private TimeGateType type;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private float duration;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private float elapsedTime;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = false)]
	private bool isActive;

	private float lastUpdateTime;
	private float accelerationTime = 1;
	private ResourceAmount lastUpdateSkipCost;

	public TimeGate()
	{
		lastUpdateTime = Time.time;
	}

	public TimeGateType Type
	{
		get { return type; }
	}

	public float Duration
	{
		get { return duration; }
		set { duration = value; }
	}

	/// <summary>
	/// How many seconds of the gate pass in one second of game time. The time already elapsed is
	/// counted at the old rate before the new one applies.
	/// </summary>
	public float AccelerationTime
	{
		get { return accelerationTime; }
		set
		{
			UpdateElapsedTime();
			accelerationTime = value;
		}
	}

	/// <summary>
	/// Started and not yet ended, with time still remaining.
	/// </summary>
	public bool IsActive
	{
		get { return isActive && RemainingTimeInSeconds > 0; }
	}

	public float ElapsedTimeInSeconds
	{
		get
		{
			UpdateElapsedTime();
			return Mathf.Min(elapsedTime, duration);
		}
	}

	public float RemainingTimeInSeconds
	{
		get { return Mathf.Max(duration - ElapsedTimeInSeconds, 0); }
	}

	/// <summary>
	/// What skipping the remaining time costs now. The value is kept as LastUpdateSkipCost.
	/// </summary>
	public ResourceAmount CurrentSkipCost
	{
		get
		{
			lastUpdateSkipCost = new ResourceAmount(GlobalParams.Instance.GameInfo.GetSkipTimeGatesResourceType(), GetSkipCost(RemainingTimeInSeconds));
			return lastUpdateSkipCost;
		}
	}

	/// <summary>
	/// The skip cost as last computed by CurrentSkipCost, so that a report sends the cost the player
	/// saw. It is computed now if it never was.
	/// </summary>
	public ResourceAmount LastUpdateSkipCost
	{
		get { return lastUpdateSkipCost ?? CurrentSkipCost; }
	}

	public void Start(TimeGateType type, float duration)
	{
		this.type = type;
		this.duration = duration;
		elapsedTime = 0;
		accelerationTime = 1;
		lastUpdateTime = Time.time;
		isActive = true;
	}

	/// <summary>
	/// Ends the gate at once, as if all its time had passed.
	/// </summary>
	public void End()
	{
		UpdateElapsedTime();
		elapsedTime = duration;
		isActive = false;
	}

	/// <summary>
	/// The time the gate took until now, or until it ended.
	/// </summary>
	public float GetFinalElapsedTime()
	{
		return ElapsedTimeInSeconds;
	}

	private void UpdateElapsedTime()
	{
		float now = Time.time;
		if (isActive)
		{
			elapsedTime += (now - lastUpdateTime) * accelerationTime;
		}
		lastUpdateTime = now;
	}

	/// <summary>
	/// The cost grows linearly between the points of the server's ranges: a remaining time equal to
	/// the i-th time range costs the i-th resource range. Below the first point the cost is the
	/// first range's, past the last it keeps the last slope. Any time left costs at least 1.
	/// </summary>
	private static int GetSkipCost(float remainingSeconds)
	{
		List<int> times = GlobalParams.Instance.TimeGateSkippingTimeRanges;
		List<int> costs = GlobalParams.Instance.TimeGateSkippingResourceRanges;
		if (remainingSeconds <= 0 || times == null || costs == null || times.Count == 0 || costs.Count < times.Count)
		{
			return remainingSeconds > 0 ? 1 : 0;
		}
		if (remainingSeconds <= times[0])
		{
			return Mathf.Max(costs[0], 1);
		}
		if (times.Count == 1)
		{
			return Mathf.Max(Mathf.CeilToInt(costs[0] * remainingSeconds / times[0]), 1);
		}

		int index = 1;
		while (index < times.Count - 1 && remainingSeconds > times[index])
		{
			index++;
		}

		float fromTime = times[index - 1];
		float toTime = times[index];
		float fromCost = costs[index - 1];
		float toCost = costs[index];
		float cost = fromCost + (remainingSeconds - fromTime) * (toCost - fromCost) / (toTime - fromTime);
		return Mathf.Max(Mathf.CeilToInt(cost), 1);
	}

	public void OnDataPopulated()
	{
		lastUpdateTime = Time.time;
	}

	public Hashtable ToHashTable()
	{
		Hashtable table = new Hashtable();
		table.Add(TYPE, type.ToString());
		table.Add(DURATION, duration);
		table.Add(ELAPSED_TIME, ElapsedTimeInSeconds);
		table.Add(IS_ACTIVE, isActive);
		return table;
	}
}

/*
 * Counts down a disable timer for replay defense buildings, exposes it as IsDisable, and calls
 * OnEnableBuilding once when the timer runs out.
 */
using UnityEngine;

public abstract class DefenseBuildingForReplay : BuildingBaseForReplay
{
	private float duration;

	private bool lastIsDisableState;

	protected bool IsDisable { get; private set; }

	public override void DisableBuilding(float duration)
	{
		base.DisableBuilding(duration);
		this.duration = duration;
		IsDisable = true;
	}

	protected virtual void Update()
	{
		if (duration > 0f)
		{
			duration -= Time.deltaTime;
		}
		// A later DisableBuilding call replaces the remaining time. Example: duration 0.5 with
		// deltaTime 0.6 drops to -0.1, so IsDisable becomes false.
		IsDisable = duration > 0f;
		CheckDisableStatus();
	}

	protected virtual void OnEnableBuilding()
	{
	}

	private void CheckDisableStatus()
	{
		// True only on the disabled-to-enabled change, so this fires once rather than every
		// enabled frame.
		if (lastIsDisableState != IsDisable && !IsDisable)
		{
			OnEnableBuilding();
		}
		lastIsDisableState = IsDisable;
	}
}

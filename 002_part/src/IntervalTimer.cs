/*
 * Counts down a total duration and fires an activation every interval, the first after half an
 * interval. Update must run each frame; it reports activations and the frame in which the duration
 * runs out. With interval 1 and duration 3, activations come just after 0.5, 1.5 and 2.5 seconds,
 * and it ends just after 3.
 */
using UnityEngine;
using System;

[Serializable]
public class IntervalTimer {
	float interval;
	float timeLeft;
	float activationTimeLeft;

	public IntervalTimer (float intervalInSeconds, float durationInSeconds) {
		this.interval = intervalInSeconds;
		this.timeLeft = durationInSeconds;
		this.activationTimeLeft = interval * 0.5f;
	}

	public void Update(out bool endedThisFrame, out bool activatedThisFrame) {
		if (timeLeft > 0) {
			UpdateWhileActive (out endedThisFrame, out activatedThisFrame);
		} else {
			endedThisFrame = false;
			activatedThisFrame = false;
		}
	}

	void UpdateWhileActive(out bool endedThisFrame, out bool activatedThisFrame) {
		timeLeft -= Time.deltaTime;
		activationTimeLeft -= Time.deltaTime;
		UpdateActivation (out activatedThisFrame);
		endedThisFrame = timeLeft < 0;
	}

	void UpdateActivation(out bool activatedThisFrame) {
		if (activationTimeLeft < 0) {
			activatedThisFrame = true;
			// The timer resets to a full interval rather than adding one, so leftover frame time
			// is dropped and ticks can land slightly late.
			activationTimeLeft = interval;
		} else {
			activatedThisFrame = false;
		}
	}
}

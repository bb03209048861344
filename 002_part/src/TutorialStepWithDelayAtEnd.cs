/*
 * Base giving steps a serialized end delay of 0.5 seconds by default, plus an isActive flag that
 * subclasses clear to fire EndStep once.
 */
using UnityEngine;

public abstract class TutorialStepWithDelayAtEnd : TutorialStep
{
	[SerializeField] 
	private float delayAtEndStep = .5f;

	/// <summary>
	/// Nothing in this class sets it back to true.
	/// </summary>
	protected bool isActive = true;
	protected override float DelayAtEndStep {
		get {
			return delayAtEndStep;
		}
	}

}

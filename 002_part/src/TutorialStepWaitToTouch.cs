/*
 * Step that ends on the first touch begun while it is active, playing the configured UI sound. It
 * tracks town naming or castle upgrade for two specific step names.
 */
using System;
using UnityEngine;

public class TutorialStepWaitToTouch : TutorialStepWithDelayAtEnd
{
	[SerializeField] 
	private UISoundType soundType = UISoundType.Generic;

	public override void StartStep( System.Action EndCallback )
	{
		base.StartStep(EndCallback);
		
		uiTutorialStept.SetStep(stepName, sequence);
	}

	void Update()
	{
		// isActive stops a second EndStep during the end delay, while the object stays active.
		if ( InputManager.Instance.InputDevice.PrimaryTouch.StartedTouchThisFrame && isActive)
		{
			(Locator.UIForTown as UIBase).SoundPlayer.PlaySound( soundType );
			EndStep();
			isActive = false;
		}
	}

	protected override void EndStep(){
		TrackEvent ();
		base.EndStep();
	}

	/// <summary>
	/// Virtual, so subclasses can replace the tracking for their own step names.
	/// </summary>
	protected virtual void TrackEvent(){
		if (stepName == "NameMessage") {
			tracker.NamedTown ();
		}
		else if (stepName == "CastleUpgrade6"){
			tracker.UpgradeCastle ();
		}
	}
}

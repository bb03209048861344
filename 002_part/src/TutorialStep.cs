/*
 * Base for a single tutorial step. Awake creates a tracker and hides the object until a manager
 * activates it. StartStep fetches the tutorial UI from Locator and stores the manager's end
 * callback. EndStep resets the UI, then calls CallEndStep either immediately or after
 * DelayAtEndStep seconds. CallEndStep invokes the callback and deactivates the step.
 */
using UnityEngine;
using System;

[Serializable]
public abstract class TutorialStep : MonoBehaviour
{
	[SerializeField] protected string stepName;
	[SerializeField] protected TutorialSequences sequence;


	/// <summary>
	/// StartStep must run before EndStep, because CallEndStep invokes this callback.
	/// </summary>
	private Action End;

	protected IUITutorialStept uiTutorialStept;
	protected TrackerForTutorial tracker;

	#region MonoBehaviour
		protected virtual void Awake(){
			tracker = new TrackerForTutorial (Locator.TrackingAPI);
			gameObject.SetActive (false);
		}
	#endregion

	#region Properties
		protected virtual float DelayAtEndStep{
			get {
				return  0;
			}
		}
	#endregion

	public virtual void StartStep(Action EndCallback) {
		uiTutorialStept = Locator.Instance.Tutorial;
		End = EndCallback;
	}

	protected virtual void EndStep() {
		uiTutorialStept.ResetStep ();
		if( DelayAtEndStep > 0 ) {
			// The delayed call goes through Unity's Invoke by method name, so the step stays
			// active during the delay.
			Invoke( Helpers.NameOf( CallEndStep ), DelayAtEndStep );
		} else {
			CallEndStep();
		}
	}

	private void CallEndStep() {
		// The callback runs before deactivation, so the manager starts the next step while this
		// object is still active.
		End ();
		gameObject.SetActive (false);
	}
}

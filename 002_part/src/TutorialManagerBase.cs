/*
 * Base for a tutorial manager that runs its serialized steps one at a time. StartTutorial starts
 * the step at currentStepIndex and hands it CheckForNextStep as its end callback. That callback
 * advances the index and either starts the next step or calls the subclass's EndTutorial. The
 * first step of a session also creates a tracker and reports the tutorial start. Subclasses decide
 * in EndTutorial whether to raise EndManager or load another scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Talvania.Utils;

[Serializable]
public abstract class TutorialManagerBase : MonoBehaviour
{
	[SerializeField]
	private List<TutorialStep> steps;

	/// <summary>
	/// Public delegate field so a controller can add and remove its handler directly.
	/// </summary>
	public System.Action EndManager;

	/// <summary>
	/// StartTutorial does not reset this, so starting again resumes from the current index.
	/// </summary>
	protected int currentStepIndex;
	
	protected TrackerForTutorial tracker;

	#region Properties
		protected int StepsCount{
			get {
				return steps.Count;
			}
		}

		private bool TutorialIsOver {
			get {  
				// Uses >= so an empty step list counts as over at once.
				return currentStepIndex >= steps.Count; 
			}
		}

		private TutorialStep CurrentStep{
			get{
				return steps[ currentStepIndex ];
			}
		}
	#endregion

	public virtual void StartTutorial(  ) {
		Logger.Log("Tutorial '" + name + "' is starting.", this, DebugLogType.TUTORIAL);

		// With no steps, only a warning is logged and EndTutorial is never called, so EndManager
		// is never raised.
		if(TutorialIsOver) {
			Debug.LogWarning( "Tutorial has no steps", this );
		} else {
			StartCurrentStep();
		}
	}

	protected virtual void StartCurrentStep() {
				
		CheckIsFirstTutorialStep ();
		Logger.Log("Starting tutorial step " + currentStepIndex + " (" + CurrentStep.name + ").", this, DebugLogType.TUTORIAL);
		CurrentStep.gameObject.SetActive(true);
		CurrentStep.StartStep( CheckForNextStep );
	}
	void CheckIsFirstTutorialStep(){
		// The session flag is cleared on first use, so only the first step across all managers in
		// a session starts tracking.
		if ( DragonSessionInformation.Instance.IsFirstTutorialStep ) {
			DragonSessionInformation.Instance.IsFirstTutorialStep = false;
			tracker = new TrackerForTutorial (Locator.TrackingAPI);
			tracker.StartTutorial ();
		}
	}

	private void CheckForNextStep() {
		Logger.Log("Tutorial step " + currentStepIndex + " (" + CurrentStep.name + ") has ended.", this, DebugLogType.TUTORIAL);
		// The index is incremented before the check; with three steps, ending step 2 makes it 3,
		// which calls EndTutorial.
		++currentStepIndex;
		if (TutorialIsOver) {
			EndTutorial ();
		} else {
			StartCurrentStep ();
		}
	}
	
	protected abstract void EndTutorial();
}

/*
 * Runs a list of tutorial managers one after another. Initialize hides every manager, then reads
 * the resume index from PlayerPrefs unless ignoreSaveIndex is set. It starts the manager at that
 * index, subscribes to its EndManager, and records builder-scene progress. When a manager raises
 * EndManager, the controller unsubscribes, hides all managers, saves and advances the index, and
 * starts the next manager if one remains. The index is the only state carried between managers.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TutorialControllerOfManagers : MonoBehaviour
{

	[SerializeField] private int currentManagerIndex;

	[SerializeField] private List<TutorialManagerBase> managers;

	[SerializeField] private bool ignoreSaveIndex;

	private System.Action endManager;

	#region Properties
	private TutorialManagerBase CurrentManager{
		get{
			return managers [currentManagerIndex];
		}
	}

	public bool IsIndexLower{
		get{
			// Checks only the upper bound; an index equal to or past the count means every manager
			// is done.
			return currentManagerIndex < managers.Count;
		}
	}
	#endregion

	public void Initialize(){
		HideAll ();
		InitializeIndex ();
		InitializeManager ();
		TutorialDataProgress tdp = new TutorialDataProgress ();
		tdp.SaveProgressAtMyKingdomBuilderScene ();
	}

	void InitializeManager(){
		if (IsIndexLower) {
			StartCurrentManager();
			CurrentManager.EndManager += OnEndManagerDelegate;
		}
	}

	void InitializeIndex(){
		// A saved index of 3 with three managers leaves IsIndexLower false, so no manager starts.
		if(!ignoreSaveIndex)
		currentManagerIndex = PlayerPrefs.GetInt(TutorialKeysCollections.Instance.KEY_INDEX_MANAGER_TUTORIAL, 0);
	}

	void HideAll(){
		foreach(TutorialManagerBase tmb in managers){
			tmb.gameObject.SetActive(false);
		}
	}

	void StartCurrentManager(){
		CurrentManager.gameObject.SetActive (true);
		CurrentManager.StartTutorial ();
	}

	void OnEndManagerDelegate(){
		// The handler is removed before the index moves, so a manager that raises EndManager again
		// does not advance the controller a second time.
		CurrentManager.EndManager -= OnEndManagerDelegate;
		CurrentManager.gameObject.SetActive(false);

		HideAll ();

		if (currentManagerIndex < managers.Count) {
			// The saved index points at the next manager, so a restart resumes after the one just
			// finished. The last manager moves it past the count, so nothing starts again.
			SaveNextIndex ();
			currentManagerIndex++;
		}

		// The null check also catches an empty or destroyed entry in the managers list, which
		// stops the sequence there.
		if ( IsIndexLower && CurrentManager != null ) {
			StartCurrentManager ();
			CurrentManager.EndManager += OnEndManagerDelegate;
		}
	}

	void SaveNextIndex(){
		if (!ignoreSaveIndex)
			PlayerPrefs.SetInt (TutorialKeysCollections.Instance.KEY_INDEX_MANAGER_TUTORIAL	, currentManagerIndex + 1);
	}
}

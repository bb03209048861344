/*
 * Switches a chalet between two sets of objects, one shown when it is available and one when it is
 * not. With batching on, every object in both sets is first removed from the town mesh batch. The
 * states are then switched, and only the now-visible set is added back and combined.
 */
using UnityEngine;

public class GnomeChaletAvailabilityEffect : MonoBehaviour 
{
	public GameObject[] availableStateObjects;
	public GameObject[] unavailableStateObjects;

	public void SetAvailableState(bool isAvailable, bool doBatching)
	{
		if(doBatching)
		{
			UnBatchObjects();
		}
		
		SetObjectsState(isAvailable);
		
		if(doBatching)
		{
			BatchObjects(isAvailable);
		}
	}
		
	void SetObjectsState(bool isAvailable)
	{
		foreach(GameObject avaObj in availableStateObjects)
		{
			avaObj.SetActive(isAvailable);
		}
		
		foreach(GameObject unavaObj in unavailableStateObjects)
		{
			unavaObj.SetActive(!isAvailable);
		}
	}
	
	void UnBatchObjects()
	{
		foreach(GameObject avaObj in availableStateObjects)
		{
			TownManager.Instance.Batching.RemoveMeshFiltersFromBatch(avaObj);
		}
		
		foreach(GameObject unavaObj in unavailableStateObjects)
		{
			TownManager.Instance.Batching.RemoveMeshFiltersFromBatch(unavaObj);
		}
	}
	
	void BatchObjects(bool isAvailable)
	{
		// Adding back only the visible set keeps hidden meshes out of the combined batch;
		// CombinePendingAddedMeshes then applies the pending additions.
		if(isAvailable)
		{
			foreach(GameObject avaObj in availableStateObjects)
			{
				TownManager.Instance.Batching.AddMeshFiltersToBatch(avaObj, false);
			}
		}

		else
		{
			foreach(GameObject unavaObj in unavailableStateObjects)
			{
				TownManager.Instance.Batching.AddMeshFiltersToBatch(unavaObj, false);
			}
		}
		
		TownManager.Instance.Batching.CombinePendingAddedMeshes();
	}
}

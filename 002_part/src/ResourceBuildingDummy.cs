/*
 * Holds serialized resource building loading data for others to read, and deactivates its own
 * GameObject on Awake so it stays hidden.
 */
using UnityEngine;

public class ResourceBuildingDummy : MonoBehaviour 
{
	[SerializeField] private ResourceBuildingLoadingData buildingData;

	// ************* PROPERTIES ************* //

	public ResourceBuildingLoadingData BuildingData
	{
		get { return buildingData; }
	}

	// ************* GAMEOBJECT ************* //

	void Awake()
	{
		gameObject.SetActive(false);
	}

}

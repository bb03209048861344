using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ScriptableObject holding the list of input controller prefabs that the raid input component can
/// instantiate.
/// </summary>
public class InputControllersForDragonAtRaidSettings : ScriptableObject 
{
	[SerializeField]
	private List<InputControllerBase> availableControllerPrefabs;

	public List<InputControllerBase> AvailableControllerPrefabs 
	{ 
		get
		{
			return this.availableControllerPrefabs;
		}
	}
}

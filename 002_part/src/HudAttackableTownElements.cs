/*
 * Builds the attack units bar for a raid. The constructor instantiates the bar from the prefab
 * under the given parent, then fills it with the manager's available units. It passes false and
 * then true to FilterAvailableUnits, giving the regular units and the magic units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class HudAttackableTownElements
{
	#region Methods

	public HudAttackableTownElements(UIHudAttackUnitsBar prefab, Transform parent, SpawnableUnitsManager unitsManager)
	{
		InstantiateBar(prefab, parent);
		SetUpUnitsBar(unitsManager);
	}

	#endregion Methods


	#region Properties

	public UIHudAttackUnitsBar UnitsBar { get; private set; }

	#endregion

	private void InstantiateBar(UIHudAttackUnitsBar prefab, Transform parent)
	{
		if(prefab && !UnitsBar)
		{
			UnitsBar = UnityEngine.Object.Instantiate(prefab) as UIHudAttackUnitsBar;
			UnitsBar.transform.parent = parent;
		}
	}

	private void SetUpUnitsBar(SpawnableUnitsManager unitsManager)
	{
		List<SpawnableUnitInfo> availableUnits = unitsManager.FilterAvailableUnits(false);
		List<SpawnableUnitInfo> magicUnits = unitsManager.FilterAvailableUnits(true);
		UnitsBar.Initialize(availableUnits, magicUnits);
	}
}

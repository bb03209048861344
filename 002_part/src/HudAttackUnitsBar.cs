/*
 * Builds and drives the attack bar's unit model: the factory turns each dragon and troop spawn
 * info into a HudAttackUnit, and exactly one unit at a time carries the selected indicator. Unit
 * presses and the kingdom manager's DragonSelected event reach the SelectedUnit setter, which
 * moves the indicator from the old view to the new one. When the selected dragon dies, a fallback
 * search picks the next unit. The constructor validates the dragon list before building units
 * because it selects the first dragon by default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HudAttackUnitsBar
{
	public const int MAX_DRAGON_UNITS = 3;
	const int MIN_DRAGON_UNITS = 1;

	List<HudAttackUnit> dragonUnits;
	List<HudAttackUnit> troopUnits;

	IEnemyKingdomManagerForUI kingdomManager;
	HudAttackUnit selectedUnit;

	#region Public Properties

	/// <summary>
	/// The setter hides the indicator on the previous view before showing it on the new one; units
	/// without a view are skipped, so assigning null only clears the highlight.
	/// </summary>
	public HudAttackUnit SelectedUnit
	{
		get { return selectedUnit; }
		private set
		{
			if (selectedUnit != null && selectedUnit.View != null)
			{
				selectedUnit.View.ShowSelectedIndicator(false);
			}
			
			selectedUnit = value;

			if (selectedUnit != null && selectedUnit.View != null)
			{
				selectedUnit.View.ShowSelectedIndicator(true);
			}
		}
	}
	public HudAttackUnitFactory UnitsFactory { get; private set; }

	/// <summary>
	/// Each read builds a new list in unit order, so editing it does not change the bar's units.
	/// </summary>
	public List<IHudAttackUnitView> DragonViews
	{
		get { return dragonUnits.ConvertAll(input => input.View); }
	}
	public List<IHudAttackUnitView> TroopViews
	{
		get { return troopUnits.ConvertAll(input => input.View); }
	}
	#endregion
	#region Private Properties
	List<HudAttackUnit> AllUnits
	{
		get
		{
			List<HudAttackUnit> result = new List<HudAttackUnit>();
			result.AddRange(dragonUnits);
			result.AddRange(troopUnits);
			return result;
		}
	}
	/// <summary>
	/// Relies on validation plus the clamp in SetUpDragonUnits leaving at least one dragon unit.
	/// </summary>
	HudAttackUnit UnitSelectedByDefault
	{
		get{return dragonUnits[0];}
	}
	public int DragonButtonsCount
	{
		get{return dragonUnits.Count;}
	}
	public object TroopButtonsCount
	{
		get{return troopUnits.Count;}
	}
	#endregion

	/// <summary>
	/// Kingdom events are subscribed last, after every unit exists and the default dragon is
	/// selected, so their handlers never see unfilled lists.
	/// </summary>
	public HudAttackUnitsBar(HudAttackUnitFactory unitsFactory, 
	                         IEnemyKingdomManagerForUI kingdomManager, 
	                         List<SpawnableUnitInfo> dragonUnits, 
	                         List<SpawnableUnitInfo> troopUnits)
	{
		this.kingdomManager = kingdomManager;
		UnitsFactory = unitsFactory;
		ValidateDragonUnitsList(dragonUnits);
		SetUpDragonUnits(dragonUnits);
		SetUpTroopUnits (troopUnits);
		SetUpListenersOfAttackUnits ();
		
		OnUnitPressed(UnitSelectedByDefault);
		kingdomManager.DragonSelected += OnDragonSelected;
		kingdomManager.SelectedDragonDead +=  SelectedUnitOnSelectedDragonDead;
	}

    /// <summary>
    /// Moves only the highlight and does not call the unit's Press; a dragon with no matching unit
    /// leaves the selection unchanged.
    /// </summary>
    void OnDragonSelected(IDragonAtEnemyKingdomForUI obj)
    {
        HudDragonUnit currentDragon = GetDragonOnUnitsList(obj);
        if (currentDragon != null)
        {
            OnUnitPressed(currentDragon);
        }
    }

    void ValidateDragonUnitsList(List<SpawnableUnitInfo> dragonUnits)
	{
		if (dragonUnits == null)
		{
			throw new ArgumentException("Dragon units cannot be null");
		}

		if (dragonUnits.Count == 0)
		{
			throw new ArgumentException("Dragon units cannot be zero sized");
		}
	}

	/// <summary>
	/// Matches on both subtype and id and returns the first hit in list order, or null.
	/// </summary>
	public HudDragonUnit GetDragonOnUnitsList(IDragonAtEnemyKingdomForUI dragon)
	{
        foreach (HudDragonUnit currentDragon in dragonUnits) 
        {
            if (currentDragon.Type == dragon.DragonSubtype && currentDragon.Id == dragon.ID)
            {
                return currentDragon;
            }
        }

        return null;
    }

    /// <summary>
    /// Caps the count at MAX_DRAGON_UNITS, so 5 infos give 3 units and the last two infos are
    /// ignored.
    /// </summary>
    void SetUpDragonUnits(List<SpawnableUnitInfo> dragonUnits)
	{
		int size = Mathf.Clamp(dragonUnits.Count, MIN_DRAGON_UNITS, MAX_DRAGON_UNITS);
		this.dragonUnits = new List<HudAttackUnit>();

		for (int i = 0; i < size; i++)
		{
			HudAttackUnit unit = UnitsFactory.CreateUnit(kingdomManager, dragonUnits[i], false);
			this.dragonUnits.Add(unit);
		}
	}

	/// <summary>
	/// A null troop list gives an empty troop list. CreateUnit receives true here and false for
	/// dragons.
	/// </summary>
	void SetUpTroopUnits(List<SpawnableUnitInfo> troopUnits)
	{
		this.troopUnits = new List<HudAttackUnit>();

		if (troopUnits != null)
		{
			for (int i = 0 ; i < troopUnits.Count; i++)
			{
				HudAttackUnit unit = UnitsFactory.CreateUnit(kingdomManager, troopUnits[i], true);
				this.troopUnits.Add(unit);
			}
		}
	}

	void SetUpListenersOfAttackUnits()
	{
		foreach (HudAttackUnit unit in AllUnits)
		{
			unit.Pressed += OnUnitPressed;
		}
	}
	
	void OnUnitPressed(HudAttackUnit unit)
	{
		SelectedUnit = unit;
	}

	public HudAttackUnit GetDragonUnitAt(int i)
	{
		return dragonUnits[i];
	}

	public HudAttackUnit GetTroopUnitAt(int i)
	{
		return troopUnits[i];
	}

	/// <summary>
	/// Tries the fallbacks in priority order: first troop that can still spawn, then first dragon
	/// ready to be ridden, then first dragon in Normal state; if none qualifies, the selection
	/// stays as it was.
	/// </summary>
	void SelectedUnitOnSelectedDragonDead ()
	{
	    bool found = false;
		if(!found)
			found = TrySelectNextSpawnabletroop();
		
		if(!found)
			found = TrySelectNextSpawnedDragon();
		
		if(!found)
			found = TrySelectNextSpawnableDragon();
	}
	
	bool TrySelectNextSpawnabletroop()
	{
		foreach(HudAttackUnit troopUnit in troopUnits)
		{
			if(troopUnit.SpawneableInfo.CanSpawnMoreUnits)
			{
				troopUnit.Press();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Unlike the other fallbacks, this sets SelectedUnit directly instead of calling Press, so
	/// only the highlight moves.
	/// </summary>
	bool TrySelectNextSpawnableDragon()
	{
		HudDragonUnit dragon = GetDragon(HudDragonUnit.PlacementState.Normal);
		if(dragon != null)
		{
			SelectedUnit = dragon;
			return true;
		}
		return false;
	}

	bool TrySelectNextSpawnedDragon()
	{
		HudDragonUnit dragon = GetDragon(HudDragonUnit.PlacementState.ReadyToBeRidden);
		if(dragon != null)
		{
			dragon.Press();
			return true;
		}
		return false;
	}

	#region Helpers ---------------------------------------------------------------------

	/// <summary>
	/// Returns the first dragon unit whose computed State equals the requested one, or null.
	/// </summary>
	HudDragonUnit GetDragon (HudDragonUnit.PlacementState state)
	{
		foreach(HudAttackUnit dragonUnit in dragonUnits)
		{
			HudDragonUnit dragon = dragonUnit as HudDragonUnit;
			if(dragon.State == state)
			{
				return dragon;
			}
		}
		return null;
	}
	#endregion
}

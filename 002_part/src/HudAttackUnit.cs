/*
 * Base model for a HUD attack button that tracks how many of one spawnable unit are available and
 * raises events when pressed. Setting View also links the view back to this unit.
 */
using System;
using UnityEngine;

public abstract class HudAttackUnit
{
    protected IEnemyKingdomManagerForUI kingdomManager;
    IHudAttackUnitView view;

    public HudAttackUnit (IEnemyKingdomManagerForUI kingdomManager, SpawnableUnitInfo spawneableInfo)
    {
        this.kingdomManager = kingdomManager;
        SpawneableInfo = spawneableInfo;
    }

    public virtual event Action<HudAttackUnit> Pressed;
    public event Action NoAvailableUnitsFound;

    #region Visible for Tests

    public IHudAttackUnitView View
    {
        get
        {
            return view;
        }
        set
        {
            if (value != null)
            {
                value.ParentUnit = this;
            }
            view = value;
        }
    }

    #endregion

    public bool IsEnabled
    {
        get
        {
            return SpawneableInfo != null ? SpawneableInfo.AvailableUnitCount > 0 : false;
        }
    }

    public virtual SpawnableUnitInfo SpawneableInfo { get; private set; }

    /// <summary>
    /// Raises NoAvailableUnitsFound first when the count is below 1 and someone listens. It then
    /// raises Pressed whenever it has listeners, even for an empty unit.
    /// </summary>
    public virtual void Press()
    {
        if (SpawneableInfo != null && NoAvailableUnitsFound != null && SpawneableInfo.AvailableUnitCount < 1)
        {
            NoAvailableUnitsFound();
        }
        if (Pressed != null)
        {
            Pressed(this);
        }
    }
}

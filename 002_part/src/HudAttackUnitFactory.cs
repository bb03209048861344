/*
 * Builds HUD attack unit models with their views. CreateUnit picks the troop or dragon model, and
 * each model gets a fresh copy of the matching serialized prefab, placed under the transform given
 * to SetUpParent. Views made before SetUpParent is called get a null parent.
 */
using System;
using UnityEngine;

[Serializable]
public class HudAttackUnitFactory
{
    [SerializeField]
    UIHudDragonUnit dragonUnitPrefab;
    [SerializeField]
    UIHudTroopUnit troopUnitPrefab;
    Transform parent;

    public void SetUpParent(Transform transform)
    {
        parent = transform;
    }

    public HudAttackUnit CreateUnit(IEnemyKingdomManagerForUI kingdomManager, SpawnableUnitInfo spawnableUnitInfo, bool istroopUnit)
    {
        if (istroopUnit)
        {
            return CreateTroopUnit(kingdomManager, spawnableUnitInfo);
        }
        return CreateDragonUnit(kingdomManager, spawnableUnitInfo);
    }

    private HudAttackUnit CreateDragonUnit(IEnemyKingdomManagerForUI kingdomManager, SpawnableUnitInfo spawnableUnitInfo)
    {
        var unit = new HudDragonUnit(kingdomManager, spawnableUnitInfo);
        // A null info gives subtype -1, which is cast to the enum and used only in the view's
        // name.
        var dragonSubtype = (DragonSubtype)(spawnableUnitInfo != null ? spawnableUnitInfo.Subtype : -1);
        unit.View = GetDragonUnitView(dragonSubtype);
        return unit;
    }

    private HudAttackUnit CreateTroopUnit(IEnemyKingdomManagerForUI kingdomManager, SpawnableUnitInfo spawnableUnitInfo)
    {
        var unit = new HudTroopUnit(kingdomManager, spawnableUnitInfo);
        var troopSubtype = (TroopSubtype)(spawnableUnitInfo != null ? spawnableUnitInfo.Subtype : -1);
        unit.View = GetTroopUnitView(troopSubtype);
        return unit;
    }

    private IHudAttackUnitView GetDragonUnitView(DragonSubtype subtype)
    {
        // With no prefab assigned, no view is created, so the unit's View stays null and the
        // ParentUnit link is skipped.
        if (dragonUnitPrefab)
        {
            var unit = UnityEngine.Object.Instantiate(dragonUnitPrefab) as UIHudDragonUnit;
            unit.transform.parent = parent;
            // The name uses the enum member's name, so a member X gives "UnitDragon-X". A value
            // with no matching member, such as -1, shows as its number, "UnitDragon--1".
            unit.name = "UnitDragon-" + subtype.ToString();
            return unit;
        }
        return null;
    }

    private IHudAttackUnitView GetTroopUnitView(TroopSubtype subtype)
    {
        if (troopUnitPrefab)
        {
            var unit = UnityEngine.Object.Instantiate(troopUnitPrefab) as UIHudTroopUnit;
            unit.transform.parent = parent;
            unit.name = "UnitTroop-" + subtype.ToString();
            return unit;
        }
        return null;
    }
}

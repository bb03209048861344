/*
 * Disables the status modifiers of every Generator building among the enemy targets for the spell
 * duration and spawns a visual on each one. The activation is recorded after that duration, and
 * Update forwards every frame to the shared visual effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ManaburnSpell : DragonSpell
{
    [SerializeField]
    private BuildingVisualEffectBySizeInTiles visualEffectForBuildings;
    
    protected override void StartEffect()
    {
        base.StartEffect();

        List<AttackableElement> buildings = EnemyKingdomManager.Instance.Targets.GetAllBuildingsOfType(BuildingType.Generator);
        foreach (AttackableBuildingBase building in buildings)
        {
            AppplyEffectOnBuilding(building);
        }

        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), ParentDragon.SpellData.DurationInSeconds);
    }
    
    private void AppplyEffectOnBuilding(AttackableBuildingBase building)
    {
        float duration = ParentDragon.SpellData.DurationInSeconds;
        building.StatusModifierList.Disable(duration);
        visualEffectForBuildings.Spawn(building, duration);
    }

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // A fixed five visuals are reserved, not scaled by troop count.
        visualEffectForBuildings.AddPrefabsToResourcePool(5);
    }

    protected override void Update()
    {
        base.Update();
        
        visualEffectForBuildings.Update();
    }
}

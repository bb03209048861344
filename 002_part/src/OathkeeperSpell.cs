/*
 * Places a pooled healing orb orbSpawnDistanceFromDragon units ahead of the parent dragon's
 * centre, initialized with the spell magnitude. The activation is recorded only when the orb
 * raises dragonHealingDelegate, not when the orb is placed.
 */
using UnityEngine;

public class OathkeeperSpell : DragonSpell
{
    [SerializeField]
    private HealingOrb healingOrbPrefab;
    
    [SerializeField]
    private float orbSpawnDistanceFromDragon = 14;

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        // A fixed ten orbs are pooled regardless of troop count.
        TownManager.Instance.ResourcePool.AddResource(
            healingOrbPrefab, 10);
    }
    
    protected override void StartEffect()
    {
        base.StartEffect();
        
        HealingOrb healingOrbInstance = (HealingOrb)TownManager.Instance.ResourcePool.GetInstance(healingOrbPrefab);
        // Offset along the dragon's facing: with Forward (0, 0, 1) and the default distance of 14,
        // the orb lands 14 units ahead on z.
        Vector3 orbPosition = ParentDragon.CenterPosition + (ParentDragon.Forward * orbSpawnDistanceFromDragon);
        healingOrbInstance.Initialize(orbPosition, ParentDragon.SpellData.Magnitude);
        healingOrbInstance.dragonHealingDelegate += OnDragonHealing;
    }

    private void OnDragonHealing()
    {
        RecordSkillActivated();
    }
}

/*
 * Earth elemental troop with one melee damage-bonus ability. When its death sequence ends, it
 * spawns small earth elementals where it fell. Pool and material preparation are extended so that
 * the small troops' prefabs and materials are ready before any death.
 */
using UnityEngine;
using System.Collections.Generic;

public class EarthElementalAtEnemyKingdom : ElementalTroopAtEnemyKingdom 
{
    [SerializeField] MeleeAttackWithDamageBonusAbility attackAbility;
    [SerializeField] SmallEarthElementalSpawner smallElementalSpawner;

    public override GroundTroopAbility ActiveAbility { get { return attackAbility; } }

    protected override List<GroundTroopAbility> AllAbilities
    {
        get
        {
            List<GroundTroopAbility> all = new List<GroundTroopAbility>();
            all.Add(attackAbility);
            return all;
        }
    }

    protected override AccumulableBonusPct DamageBonus
    {
        get
        {
            return attackAbility.DamageBonus;
        }
    }

    protected override void OnDeathSequenceEnded()
    {
        base.OnDeathSequenceEnded();
        // This runs after the base has destroyed the asset object. Unity's Destroy takes effect at
        // the end of the frame, so the parent transform is still readable here.
        smallElementalSpawner.Spawn(assetsInstance.AssetsInstance.transform.parent, Position, Level);
    }

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        // Reserves small troops for every earth elemental that may be deployed.
        smallElementalSpawner.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
    }

	public override void AddMaterialToCache(TroopMaterials materialCache, int level)
	{
		base.AddMaterialToCache(materialCache, level);
		smallElementalSpawner.AddMaterialToCache(materialCache, level);
	}
}

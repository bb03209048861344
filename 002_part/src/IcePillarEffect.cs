/*
 * Slows every troop that the parent building's effect selector currently targets, and when the
 * building dies it freezes and damages the troops still slowed. Each application rebuilds the
 * victim list from the current targets: troops already slowed move over unchanged, new ones become
 * new victims, and the slowdown is then stripped from whatever remains in the old list. The victim
 * list is the state shared by application, death handling and each troop's speed multiplier.
 */
using UnityEngine;
using System.Collections.Generic;

public class IcePillarEffect : ArmedBuildingEffect
{
    /// <summary>
    /// Troops currently carrying this pillar's slowdown, each paired with the multiplier applied to
    /// it.
    /// </summary>
    private List<IcePillarVictim> currentVictims = new List<IcePillarVictim>();

    private IcePillarEffectSettings Settings
    {
        get { return (IcePillarEffectSettings)settings; }
    }

    public IIcePillarDataForEffect Data { private get; set; }


    protected override void ApplyEffect()
    {
        // Swapping in a fresh list lets AddTroopToVictims drain the old one, so after the loop the
        // old list holds only troops that left the targets.
        List<IcePillarVictim> oldVictims = currentVictims;
        currentVictims = new List<IcePillarVictim>();

        // Targets are expected to be troops, because foreach casts each element and throws
        // InvalidCastException on any other type.
        foreach (TroopAtEnemyKingdom troop in ParentBuilding.TargetSelectorForEffects.CurrentTargets)
        {
            AddTroopToVictims(troop, oldVictims, currentVictims);
        }

        //Removes all modifiers from possible victims which are not anymore in range

        foreach (IcePillarVictim victim in oldVictims)
        {
            victim.RemoveModifiers();
        }
    }

    private void AddTroopToVictims (TroopAtEnemyKingdom troop, List<IcePillarVictim> oldVictims, List<IcePillarVictim> currentVictims)
    {
        // Matches by troop reference, and reusing the existing victim keeps its multiplier applied
        // once instead of stacking a second one.
        IcePillarVictim oldVictim = oldVictims.Find(v => v.troop == troop);
        //Avoid reapply modifiers to eisting victims which are still in range
        if(oldVictim != null)
        {
            oldVictims.Remove(oldVictim);
            currentVictims.Add(oldVictim);
        }
        else
        {
            currentVictims.Add(CreateNewVictim(troop));
        }
    }

    private IcePillarVictim CreateNewVictim (TroopAtEnemyKingdom troop)
    {
        IcePillarVictim victim = new IcePillarVictim();
        victim.troop = troop;
        // Slowdown percent becomes a speed factor, so 30 gives (100 - 30) / 100f = 0.7 and 0
        // leaves speed at 1.
        victim.multiplier = (100 - Data.FreezeSlowDownPct) / 100f;
        victim.AddModifiers(Settings.DragonSlowDownParticlePrefab);
        return victim;
    }

    public override void OnParentBuildingDead()
    {
        base.OnParentBuildingDead();
        TownManager.Instance.ResourcePool.SpawnParticles(Settings.FinalExplosionPaticlePrefab, ParentBuilding.Position);
        ApplyDestroyedBuildingModifiers();
        // Cleared without calling RemoveModifiers, because ApplyDestroyedBuildingModifiers has
        // already removed the slowdown from each victim with a troop.
        currentVictims.Clear();
    }

    private void ApplyDestroyedBuildingModifiers ()
    {
        foreach (IcePillarVictim victim in currentVictims)
        {
            if(victim.troop != null)
            {
                victim.ApplyDestroyedBuildingModifiers(Settings.DragonFrozenParticlePrefab, Data.FinalExplosionFreezeTimeInSeconds);
                // Explosion damage is credited to the building's damage producer, after the troop
                // has been frozen.
                victim.troop.TakeDamage(Data.FinalExplosionDamage, base.ParentBuilding.DamageProducer);                
            }
        }       
    }

    public override void AddPrefabsToResourcePool()
    {
        base.AddPrefabsToResourcePool();
        TownManager.Instance.ResourcePool.AddResource(Settings.FinalExplosionPaticlePrefab, 1);
        // Pre-pools one explosion particle and three each of the slowdown and frozen particles.
        TownManager.Instance.ResourcePool.AddResource(Settings.DragonSlowDownParticlePrefab, 3);
        TownManager.Instance.ResourcePool.AddResource(Settings.DragonFrozenParticlePrefab, 3);        
    }
}

/// <summary>
/// Keeps the exact multiplier applied to a troop so that the same value can be passed back when
/// removing it.
/// </summary>
[System.Serializable]
public class IcePillarVictim
{
    public TroopAtEnemyKingdom troop;
    public float multiplier;

    public void AddModifiers( ParticleSystem particlesPrefab)
    {
        troop.AddMovementSpeedMultiplier(particlesPrefab, multiplier);
        
    }

    /// <summary>
    /// Removal uses the stored multiplier value, and a null troop leaves nothing to undo.
    /// </summary>
    public void RemoveModifiers ()
    {
        if (troop != null)
        {
            troop.RemoveMovementSpeedMultiplier(multiplier);
        }
    }

    public void ApplyDestroyedBuildingModifiers (ParticleSystem particlesPrefab, float freezeTime)
    {
        if(troop != null)
        {
            // The slowdown is removed before freezing so the troop does not keep the pillar's
            // speed factor afterwards.
            RemoveModifiers();
            troop.Freeze(particlesPrefab, freezeTime);
        }
    }


}

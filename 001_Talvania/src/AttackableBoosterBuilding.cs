using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A defence that boosts the buildings around it while it stands and is not disabled. What the
/// boost is, and which buildings take it, is up to the subclass.
/// </summary>
public abstract class AttackableBoosterBuilding : AttackableBuildingForDefense
{
    [SerializeField]
    private BoosterBuildingParticles boostParticles = new BoosterBuildingParticles();

    private List<AttackableBuildingBase> boostedBuildings = new List<AttackableBuildingBase>();
    private bool isBoosting;

    protected BasicDefensiveBuildingInfo BasicDefensiveBuildingInfo
    {
        get { return BasicInfo as BasicDefensiveBuildingInfo; }
    }

    protected abstract void AddModifierToBuilding(AttackableBuildingBase building);

    protected abstract void RemoveModifierFromBuilding(AttackableBuildingBase building);

    /// <summary>
    /// Any other living building in the radius may be boosted.
    /// </summary>
    protected virtual bool CanBoostBuilding(AttackableBuildingBase posibleTarget)
    {
        return posibleTarget != null && posibleTarget != this && !posibleTarget.IsDead;
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        boostParticles.SetBoostParticle(transform);
    }

    /// <summary>
    /// Boosting starts once the whole town is loaded, stops while disabled and starts again after.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        if (!IsLoaded || IsDead)
        {
            return;
        }

        bool shouldBoost = !StatusModifiers.IsDisabled && TownManager.Instance.IsTownLoaded;
        if (shouldBoost && !isBoosting)
        {
            StartBoosting();
        }
        else if (!shouldBoost && isBoosting)
        {
            StopBoosting();
        }
        boostParticles.SetActiveParticles(!StatusModifiers.IsDisabled);
    }

    protected override void OnDead()
    {
        StopBoosting();
        boostParticles.FreeBoostParticle();
        base.OnDead();
    }

    private void StartBoosting()
    {
        isBoosting = true;
        List<AttackableElement> elementsInRange = EnemyTownManager.Instance.Targets.GetElementsInSphere(Faction, Position, BasicDefensiveBuildingInfo.EffectRadiusInTiles);
        foreach (AttackableElement element in elementsInRange)
        {
            AttackableBuildingBase building = element as AttackableBuildingBase;
            if (CanBoostBuilding(building))
            {
                AddModifierToBuilding(building);
                boostedBuildings.Add(building);
            }
        }
    }

    private void StopBoosting()
    {
        isBoosting = false;
        foreach (AttackableBuildingBase building in boostedBuildings)
        {
            RemoveModifierFromBuilding(building);
        }
        boostedBuildings.Clear();
    }
}

using UnityEngine;

/// <summary>
/// A defence that fights back in a raid. Its behaviour picks targets through the target selector
/// and fires the effect; the building tells the replay which target it locks on.
/// </summary>
public abstract class AttackableArmedDefensiveBuilding : AttackableBuildingForDefense, IDamageProducer, IArmedBuildingDataForEffect
{
    [SerializeField]
    private ArmedBuildingTargetSelector targetSelector;

    protected abstract BasicBehaviorForArmedDefensiveBuilding BasicBehavior { get; }

    protected ArmedBuildingEffect Effect
    {
        get { return BasicBehavior.Effect; }
    }

    protected ArmedBuildingTargetSelector TargetSelector
    {
        get
        {
            if (targetSelector == null)
            {
                targetSelector = GetComponentInChildren<ArmedBuildingTargetSelector>();
            }
            return targetSelector;
        }
    }

    protected BasicDefensiveBuildingInfo BasicDefensiveBuildingInfo
    {
        get { return BasicInfo as BasicDefensiveBuildingInfo; }
    }

    public int TargetSearchRangeInTiles
    {
        get { return BasicDefensiveBuildingInfo.EffectRadiusInTiles; }
    }

    #region IArmedBuildingDataForEffect

    /// <summary>
    /// Effects follow the turning section when the building has one.
    /// </summary>
    public Quaternion RotationForEffect
    {
        get
        {
            if (BasicDefensiveBuildingInfo.RotableSectionTransform != null)
            {
                return BasicDefensiveBuildingInfo.RotableSectionTransform.rotation;
            }
            return MyTransform.rotation;
        }
    }

    public AudioSource Audio
    {
        get { return BasicInfo.audio; }
    }

    /// <summary>
    /// Damage of one attack; 0 for defences that do no damage.
    /// </summary>
    public virtual int ProducedDamage
    {
        get { return 0; }
    }

    public IDamageProducer DamageProducer
    {
        get { return this; }
    }

    public IArmedBuildingTargetSelectorForEffects TargetSelectorForEffects
    {
        get { return TargetSelector; }
    }

    #endregion

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        TargetSelector.Initialize(this, OnLockedTargetChanged);
        BasicBehavior.Initialize(BasicDefensiveBuildingInfo, TargetSelector, OnActivateEffect);
    }

    protected override void Update()
    {
        base.Update();
        if (BasicDefensiveBuildingInfo != null && TargetSelector != null && IsLoaded)
        {
            BasicBehavior.Update(StatusModifiers.IsDisabled);
        }
    }

    /// <summary>
    /// Fires the effect, unless the lowered accuracy makes the attack miss; a miss shows its
    /// particles at the target.
    /// </summary>
    protected void OnActivateEffect()
    {
        if (Random.value > StatusModifiers.AttackAccuracy)
        {
            if (StatusModifiers.MissAttackParticlePrefab != null && TargetSelector.CurrentLockedTarget != null)
            {
                TownManager.Instance.ResourcePool.SpawnParticles(StatusModifiers.MissAttackParticlePrefab, TargetSelector.CurrentLockedTarget.Position);
            }
            return;
        }
        Effect.Activate();
    }

    private void OnLockedTargetChanged(IAttackableElement oldTarget)
    {
        BasicBehavior.OnTargetChanged(oldTarget);
        AttackableElement newTarget = TargetSelector.CurrentLockedTarget as AttackableElement;
        if (ReplayEventRecorder != null)
        {
            ReplayEventRecorder.RecordDefenseBuildingWithSingleTarget(ID, newTarget != null ? newTarget.ID : string.Empty);
        }
    }

    protected override void OnDead()
    {
        base.OnDead();
        BasicBehavior.OnParentDead();
    }
}

/*
 * Base for replayed defensive buildings that fire. It wires the subclass's BasicBehavior to a
 * private replay target selector; targets come from the replay's attack commands instead of a
 * search. OnLoaded sets up behaviour and selector, AttackTarget looks the element up by id and
 * locks it, and Update drives the behaviour every frame with the disabled flag. Disabling clears
 * the target, and re-enabling restores what the selector kept as OldTarget. Effects read rotation,
 * audio and the selector from here, while reported damage is zero.
 */
using UnityEngine;

public abstract class ArmedDefensiveBuildingForReplay : DefenseBuildingForReplay, IDamageProducer, IArmedBuildingDataForEffect
{
    /// <summary>
    /// One selector per building; the behaviour receives this same instance in OnLoaded.
    /// </summary>
    private ArmedBuildingTargetSelectorForReplay targetSelector = new ArmedBuildingTargetSelectorForReplay();

    public string Name
    {
        get
        {
            return name;
        }
    }

    protected abstract BasicBehaviorForArmedDefensiveBuilding BasicBehavior
    {
        get;
    }

    protected BasicDefensiveBuildingInfo BasicDefensiveBuildingInfo
    {
        get
        {
            return BasicBehavior.BasicDefensiveBuildingInfo;
        }
    }

    public Faction RivalFaction
    {
        get
        {
            return Faction.Enemy;
        }
    }

    public Quaternion RotationForEffect
    {
        get
        {
            // A building with a turning section reports that section's rotation, otherwise the
            // whole building's.
            if (BasicDefensiveBuildingInfo.RotableSectionTransform != null)
            {
                return BasicDefensiveBuildingInfo.RotableSectionTransform.rotation;
            }
            return transform.rotation;
        }
    }

    public AudioSource Audio
    {
        get
        {
            return BasicInfo.audio;
        }
    }

    public IArmedBuildingTargetSelectorForEffects TargetSelectorForEffects
    {
        get
        {
            return BasicBehavior.TargetSelector;
        }
    }

    public int ProducedDamage
    {
        get
        {
            // The replay reports zero produced damage for every armed building.
            return 0;
        }
    }

    public IDamageProducer DamageProducer
    {
        get
        {
            return this;
        }
    }

    private void OnActivateEffect()
    {
        BasicBehavior.Effect.Activate();
    }

    /// <summary>
    /// The behaviour takes the building's info and the replay's target selector once loaded; the
    /// selector keeps a target within the building's range.
    /// </summary>
    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        BasicBehavior.Initialize((BasicDefensiveBuildingInfo)BasicInfo, targetSelector, OnActivateEffect);
        // The callback is null, so target changes notify no one.
        targetSelector.Initialize(BasicDefensiveBuildingInfo.EffectRadiusInTiles, transform, null);
    }

    public override void AttackTarget(string targetId)
    {
        base.AttackTarget(targetId);
        // The id comes from the replay command; the looked-up element is locked as given, null
        // included.
        IAttackableElement attackableElement = ReplayTownManager.Instance.GetElementById(targetId);
        targetSelector.SetTarget(attackableElement);
    }

    protected override void Update()
    {
        base.Update();
        BasicBehavior.Update(IsDisable);
    }

    public override void DisableBuilding(float duration)
    {
        base.DisableBuilding(duration);
        // Clearing leaves the previous target in OldTarget for OnEnableBuilding to restore.
        targetSelector.SetTarget(null);
    }

    protected override void OnEnableBuilding()
    {
        base.OnEnableBuilding();
        // Example: locked on A, a disable makes locked null and OldTarget A; enabling calls
        // SetTarget(A), leaving OldTarget null.
        targetSelector.SetTarget(targetSelector.OldTarget);
    }

    protected override void OnDead()
    {
        base.OnDead();
        // The behaviour is told of the building's death after the base handling runs.
        BasicBehavior.OnParentDead();
    }
}

/*
 * Traps the damage-producing building's locked target and releases dragons when the target changes
 * or the parent dies. A target change first frees the old target, then traps the new locked
 * target. Trapping plays an optional sound and passes the configured particle prefab to the
 * dragon.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BasicBehaviorForShacklePeak : BasicBehaviorForDamageProducerBuilding
{
	[SerializeField]
	private BasicBehaviorForShacklePeakSettings settings;

	public override void OnTargetChanged(IAttackableElement oldTarget)
    {
        base.OnTargetChanged(oldTarget);
        if (oldTarget != null)
        {
            // Each target must implement IAttackableDragon, or the cast throws
            // InvalidCastException.
            ReleaseElement(oldTarget);
        }

        if (TargetSelector.CurrentLockedTarget != null)
        {
            CaptureCurrentTarget();
        }
    }

    private void ReleaseElement(IAttackableElement element)
    {
        IAttackableDragon dragon = (IAttackableDragon) element;
        dragon.ReleaseFromTrap();
    }

    private void CaptureCurrentTarget()
    {
        // The trap sound is optional, so a null clip just skips audio and still traps the dragon.
        if (settings.DragonTrappedSound != null)
        {
            MainConfig.Instance.PlayOneShotAudioClip(((Component) BasicDefensiveBuildingInfo).audio, settings.DragonTrappedSound);
        }

        IAttackableDragon dragon = (IAttackableDragon) TargetSelector.CurrentLockedTarget;
        dragon.SetTrapped(settings.DragonTrappedParticlesPrefab);
    }
    
    public override void OnParentDead()
    {
        base.OnParentDead();
        // Frees the dragon only when a target is still locked, so the dragon is not left trapped
        // after its captor dies.
        if (TargetSelector.CurrentLockedTarget != null)
        {
            ReleaseElement(TargetSelector.CurrentLockedTarget);
        }
    }

    protected override void AddPrefabsToResourcePool()
    {
        base.AddPrefabsToResourcePool();
        // One instance of the trap particle prefab is added to the town resource pool.
        TownManager.Instance.ResourcePool.AddResource(settings.DragonTrappedParticlesPrefab, 1);
    }
}

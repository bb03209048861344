using System.Collections;
using UnityEngine;

/// <summary>
/// What an armed building does when it fires. Activation plays the sound and particles at once;
/// the effect itself applies after the delay of its settings.
/// </summary>
public abstract class ArmedBuildingEffect : MonoBehaviour
{
    [SerializeField]
    protected ArmedBuildingEffectSettings settings;

    public IArmedBuildingDataForEffect ParentBuilding { get; set; }

    protected abstract void ApplyEffect();

    public void Activate()
    {
        PlayActivationMedia();
        if (settings == null || settings.EffectDelayAfterActivationInSeconds <= 0)
        {
            ApplyEffect();
        }
        else
        {
            StartCoroutine(ApplyEffectAfterDelay(settings.EffectDelayAfterActivationInSeconds));
        }
    }

    private IEnumerator ApplyEffectAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        ApplyEffect();
    }

    private void PlayActivationMedia()
    {
        if (settings == null)
        {
            return;
        }
        if (settings.ActivationSound != null && ParentBuilding.Audio != null)
        {
            MainConfigBase.Instance.PlayOneShotAudioClip(ParentBuilding.Audio, settings.ActivationSound);
        }
        if (settings.ActivationParticlesAtBuilding != null)
        {
            TownManager.Instance.ResourcePool.SpawnParticles(settings.ActivationParticlesAtBuilding, ParentBuilding.Position);
        }
        if (settings.ActivationParticlesAtTarget != null)
        {
            foreach (Vector3 targetPosition in ParentBuilding.TargetSelectorForEffects.CurrentTargetPositions)
            {
                TownManager.Instance.ResourcePool.SpawnParticles(settings.ActivationParticlesAtTarget, targetPosition);
            }
        }
    }

    public virtual void OnParentBuildingDead()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Pools the activation particles: one at the building and a few at its targets.
    /// </summary>
    public virtual void AddPrefabsToResourcePool()
    {
        if (settings == null)
        {
            return;
        }
        TownManager.Instance.ResourcePool.AddResource(settings.ActivationParticlesAtBuilding, 1);
        TownManager.Instance.ResourcePool.AddResource(settings.ActivationParticlesAtTarget, 3);
    }
}

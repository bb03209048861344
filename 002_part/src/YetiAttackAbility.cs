/*
 * Yeti melee attack whose damage multiplier and particles depend on the yeti's current health. The
 * settings supply parameter sets, each tied to a health-percentage range. On activation, the set
 * matching current health is chosen, the previous set's particles stop and the new set's particles
 * play. Damage is the base melee damage scaled by the active multiplier.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class YetiAttackParams
{
    [SerializeField] private IntRange healthPctRange;
    [SerializeField] private float damageMultiplier;
    [SerializeField] private ParticleSystem particlesPrefab;

    public bool IsHealthPctInRange(int healthPct)
    {
        return healthPctRange.IsInRange(healthPct);
    }

    public float DamageMultiplier { get { return damageMultiplier; } }

    private ParticleSystem particles;

    /// <summary>
    /// Instantiates this set's particles under the parent at the offset, then returns a shallow
    /// copy holding that particle reference. Without a prefab, the copy has no particles.
    /// </summary>
    public YetiAttackParams Instanciate(Transform parent, Vector3 offSet)
    {
        if (particlesPrefab != null)
        {
            particles = MonoBehaviour.Instantiate(particlesPrefab) as ParticleSystem;
            particles.transform.parent = parent;
            particles.transform.localPosition = Vector3.zero + offSet;
        }

        return (YetiAttackParams)MemberwiseClone();
    }

    public void OnActivated()
    {
        if (particles != null)
        {
            particles.gameObject.SetActive(true);
            particles.Play();
        }
    }

    public void OnDeactivated()
    {
        if (particles != null)
        {
            particles.Stop();
            particles.gameObject.SetActive(false);
        }
    }
}

[Serializable]
public class YetiAttackAbility : MeleeAttackTroopAbility 
{
    private YetiAttackAbilitySettings YetiSettings { get { return abilitySettings as YetiAttackAbilitySettings; } }

    public override int CalculateProducedDamage(AttackableElement target)
    {
        // Example: base damage 40 with multiplier 1.5 gives 60, rounded to an int.
        return Mathf.RoundToInt(base.CalculateProducedDamage(target) * currentParams.DamageMultiplier);
    }

    private List<YetiAttackParams> parameters;
    private YetiAttackParams currentParams;

	protected override void OnInitialized()
	{
        // Parameter sets are built before the base initialization runs.
        parameters = YetiSettings.Initialize(Parent.MyTransform);
		base.OnInitialized();
	}

    protected override void OnActivated()
    {
        base.OnActivated();
        UpdateParams();
    }

    public void UpdateParams()
    {
        YetiAttackParams oldParams = currentParams;
        currentParams = YetiSettings.GetCurrentParams(parameters, Parent.HealthPct);
        // Only a changed previous set is stopped; the current set is played on every call, even
        // when unchanged.
        if (oldParams != currentParams && oldParams != null)
        {
            oldParams.OnDeactivated();
        }
        currentParams.OnActivated();
    }
}

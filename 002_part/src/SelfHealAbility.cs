/*
 * Lets a troop heal itself while active. Healing is wanted when health is below the threshold, or
 * for minHealDurationInSeconds after activation. Each Update while healing, health recovers by
 * recoveredHealthPctPerSecond percent, at most once per DelayHealTime. Activation and deactivation
 * start and stop the particles and the looped sound, so InstantiateHealParticles must run before
 * the first activation.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfHealAbility : GroundTroopAbility
{
	[SerializeField, Range(0, 100)] private int healthPctThresholdForHealing = 30;
	[SerializeField, Range(0, 100)] private int recoveredHealthPctPerSecond = 5;
	[SerializeField] private float minHealDurationInSeconds = 5;

	private ParticleSystem healParticles;
	/// <summary>
	/// Starts far in the past, so the minimum-duration clause is false before the first activation.
	/// </summary>
	private float healStartTime = -1000;
	private float nextHealTime;
	
	private TroopSelfHealAbilitySettings Settings { get { return abilitySettings as TroopSelfHealAbilitySettings; } }
	
	public bool ShouldHealNow
	{
		get
		{
			if (!Parent.IsDead) {
				if (Parent.HealthPct < healthPctThresholdForHealing) {
					return true;
				}
				else if (Time.time - healStartTime < minHealDurationInSeconds) {
					return true;
				}
			}
			return false;
		}
	}

	public bool IsHealing { get { return ShouldHealNow && IsActive; } }
	
	public override bool IsPerformingAbilityNow { get { return IsHealing; } }
	
	protected override bool IsRangedAbility { get { return false; } }
	
	public override void Update()
	{
		base.Update();
		
		if (IsHealing) {
			TryHeal();
		}
	}	
	
	private void TryHeal()
	{
		if (nextHealTime < Time.time) {
			Parent.RecoverHealthPct(recoveredHealthPctPerSecond);
			nextHealTime = Time.time + Settings.DelayHealTime;
		}
	}
	
	protected override AttackableElement SelectTarget()
	{
		return null;
	}
	
	protected override void OnActivated()
	{
		base.OnActivated();
		
		healStartTime = Time.time;
		healParticles.Play();
		Parent.PlayLoopedSound(Settings.HealSound);
	}
	
	protected override void OnDeactivated()
	{
		base.OnDeactivated();
		healParticles.Stop();
		Parent.StopLoopedSound(Settings.HealSound);
	}
	
	public void InstantiateHealParticles(Transform parentTransform)
	{
		healParticles = (ParticleSystem)UnityEngine.Object.Instantiate(Settings.HealParticles);
		healParticles.transform.parent = parentTransform;
		healParticles.transform.localPosition = Settings.HealParticlesPosition;
	}
}

using UnityEngine;

/// <summary>
/// The dragon's firebreath. While active it burns the dragon's current target every damage
/// interval, with the dragon's firebreath damage per second, and heats up; idle, it cools down.
/// Once fully heated it stops and cools down for its cooldown before it can breathe again.
/// </summary>
public class FireBreathSkill : DragonSkill
{
	[SerializeField] private float secondsToOverHeat = 4f;
	[SerializeField] private float coolingSpeed = 1f;
	[SerializeField] private float nearToOverHeatingPct = 80f;
	[SerializeField] private float damageInterval = 0.5f;
	[SerializeField] private float cooldownDuration = 2f;
	[SerializeField] private ParticleSystem fireParticles;

	private float heat;
	private float startTime;
	private float timeToNextDamage;
	private int extraDamageOfNextDamage;

	/// <summary>
	/// From 0 (cold) to 100 (overheated).
	/// </summary>
	public float OverHeatPct
	{
		get { return 100f * heat / secondsToOverHeat; }
	}

	public bool IsNearToOverHeating
	{
		get { return OverHeatPct >= nearToOverHeatingPct; }
	}

	public override bool IsCancellable
	{
		get { return true; }
	}

	public override float CooldownDuration
	{
		get { return cooldownDuration; }
	}

	/// <summary>
	/// Added once, to the next damage done.
	/// </summary>
	public void IncreaseDamageAmountOfNextDamage(int amount)
	{
		extraDamageOfNextDamage += amount;
	}

	public override void OnActivated()
	{
		timeToNextDamage = EffectDelayAfterActivation;
		startTime = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
		if (fireParticles != null)
		{
			fireParticles.Play();
		}
	}

	/// <summary>
	/// The breath is recorded for the replay as it ends, aimed at the target, else ahead.
	/// </summary>
	public override void OnDeactivated()
	{
		AttackableElement target = ParentDragon.CurrentTarget;
		Vector3 targetPosition = target != null ? target.Position : ParentDragon.MouthPosition + ParentDragon.Forward;
		EnemyTownManager.Instance.ReplayEventRecorder.RecordFireBreath(((DragonAtEnemyKingdom)ParentDragon).ID, targetPosition, startTime);
		if (fireParticles != null)
		{
			fireParticles.Stop();
		}
	}

	protected override void Update()
	{
		base.Update();

		if (IsActive)
		{
			heat += Time.deltaTime;
			UpdateDamage();

			if (heat >= secondsToOverHeat)
			{
				heat = secondsToOverHeat;
				StartCooldown();
				ParentDragon.SkillsForGameplay.DeactivateSkill(DragonSkillType.Firebreath);
			}
		}
		else
		{
			heat = Mathf.Max(0, heat - Time.deltaTime * coolingSpeed);
		}
	}

	private void UpdateDamage()
	{
		timeToNextDamage -= Time.deltaTime;
		if (timeToNextDamage > 0)
		{
			return;
		}
		timeToNextDamage += damageInterval;

		AttackableElement target = ParentDragon.CurrentTarget;
		if (target != null && !target.IsDead)
		{
			int damage = Mathf.RoundToInt(ParentDragon.FireBreathDamagePerSecond * damageInterval);
			damage = RiderPerks.Instance.ApplyFirebreathDamageChange(damage) + extraDamageOfNextDamage;
			extraDamageOfNextDamage = 0;
			target.TakeDamage(ParentDragon.StatusForSkills.AdjustProducedDamage(damage), ParentDragon.DamageProducer);
		}
	}
}

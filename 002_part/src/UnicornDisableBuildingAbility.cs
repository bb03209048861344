/*
 * Ranged unicorn ability that targets the preferred building and keeps it disabled while
 * performing. On start it shows particles on the unicorn and the target and notes the replay time.
 * On end it hides the particles and records the start time with the unicorn's ID.
 */
using System;
using UnityEngine;

[Serializable]
public class UnicornDisableBuildingAbility : GroundTroopAbility
{
	/// <summary>
	/// Range in tiles, converted to world units for the stopping distance.
	/// </summary>
	[SerializeField] private int rangeInTiles;

	public bool HasMoreTargets
	{
		get
		{
			return hasMoreTargets;
		}
	}

	private UnicornParticles unicornParticles;

	private ParticleSystem loopedParticlesOnTarget;

	private float startUseAbility = 0f;
	private bool hasMoreTargets = true;

	protected override AttackableElement SelectTarget()
	{
		BuildingType prefferedTargetBuilding = GeneralData.PreferredTargetBuilding;
		AttackableElement target = EnemyTownManager.Instance.Targets.GetTargetBuildingForTroop(prefferedTargetBuilding, Parent.Position, true);

		if (target == null)
		{
			// Once no target is found this stays false; nothing in this class sets it back.
			hasMoreTargets = false;
		}

		return target;
	}

	protected override float StoppingDistance
	{
		get
		{
			return TownManager.Instance.ConvertTilesToWorldUnits(rangeInTiles);
		}
	}

	protected override bool IsRangedAbility { get { return true; } }

	public override void Update()
	{
		base.Update();

		if (IsPerformingAbilityNow)
		{
			AttackableBuildingBase building = (AttackableBuildingBase)CurrentTarget;
			// Re-applied every frame while the ability runs. The target must be an
			// AttackableBuildingBase or the cast throws.
			building.StatusModifierList.Disable(1.0f);
		}
	}

	protected override void OnPerformAbilityStarted()
	{
		base.OnPerformAbilityStarted();
		unicornParticles.ActivateParticles(CurrentTarget.transform.position);
		// Saved for RecordAbility when the ability ends.
		startUseAbility = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
	}

	protected override void OnPerformAbilityEnded()
	{
		base.OnPerformAbilityEnded();
		unicornParticles.DesactiveParticles();
		RecordAbility();
	}

	private void RecordAbility()
	{
		GroundTroopAtEnemyKingdom unicorn = Parent as GroundTroopAtEnemyKingdom;
		EnemyTownManager.Instance.ReplayEventRecorder.RecordUnicornDisableBuildingAbility(unicorn.ID, startUseAbility);
	}

	protected override void OnInitialized()
	{
		base.OnInitialized();
		unicornParticles = new UnicornParticles();
		// Particles are built once, with the unicorn effect parented to the troop transform.
		unicornParticles.OnInitialized(Parent.MyTransform, abilitySettings as UnicornAbilitySettings);
	}
}

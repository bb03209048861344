/*
 * Adds spell behaviour to dragon skills: activation stores the replay record time, starts a
 * coroutine that runs StartEffect after the configured delay, and starts the cooldown. The stored
 * time goes to the replay recorder when the battle finishes, when the dragon's health reaches
 * zero, or when a subclass schedules it. It is then cleared to -1 so it is recorded only once.
 * Helpers let subclasses damage one element or a HUMAN-faction sphere, disable a building for the
 * spell duration, and redirect effects to shields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public abstract class DragonSpell : DragonSkill {

	[SerializeField] AudioClip effectStartSound;

	private float startTimeActivated = -1;

	public override float CooldownDuration {
		get {
			// The base cooldown comes from the spell data and is then adjusted by rider perks.
			float cooldown = ParentDragon.SpellData.CooldownInSeconds;
			return RiderPerks.Instance.ApplySpellCooldownTimeChange (cooldown);
		}
	}

	protected List<IDragonForSkill> AffectedDragons {
		get {
			return EnemyKingdomManager.Instance.GetDragonsInAreaForSkills (
                ParentDragon.CenterPosition, ParentDragon.SpellAreaOfEffectInTiles
			);
		}
	}

	/// <summary>
	/// The spell magnitude is passed through the dragon's status so its damage adjustments apply.
	/// </summary>
	public int SpellMagnitudeAsDamage { get { return ParentDragon.StatusForSkills.AdjustProducedDamage (ParentDragon.SpellData.Magnitude); } }

	public override bool IsCancellable { get { return false; } }

	IEnumerator WaitAndStartEffect () {
		yield return new WaitForSeconds (EffectDelayAfterActivation);
		StartEffect ();
	}

	protected virtual void StartEffect () {
		if (effectStartSound != null) {
			ParentDragon.PlaySound (effectStartSound);
		}
	}

	public override void OnActivated()
	{
		// Activation during cooldown does nothing; subclasses may add conditions to
		// CanBeActivatedNow.
		if (CanBeActivatedNow) {
			startTimeActivated = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
            StartCoroutine (WaitAndStartEffect ());
            StartCooldown ();
        } 
	}

	void Start () {
		EnemyTownManager.Instance.BattleFinished += OnFinishBattle;
	}

	void OnFinishBattle(bool hasAChest) {
		RecordSkillActivated ();
    }
		
	protected void RecordSkillActivated() {
		// -1 means no activation is waiting to be recorded.
		if (startTimeActivated >= 0) {
			DragonAtEnemyKingdom dragon = (DragonAtEnemyKingdom)ParentDragon;
			EnemyTownManager.Instance.ReplayEventRecorder.RecordDragonSkill (dragon.ID, startTimeActivated);
			startTimeActivated = -1;
        }
    }

	protected override void Update()
	{
		base.Update ();
		// This check runs every frame after death, but the -1 reset stops repeated recording.
		if (ParentDragon.Health <= 0) {
			RecordSkillActivated ();
        }
    }

	protected void InflictDamage(AttackableElement victim) {
		victim.TakeDamage (SpellMagnitudeAsDamage, ParentDragon.DamageProducer);
	}

    protected void InflictDamageInArea(Vector3 center) {
		// The cast drops any fractional part of the area in tiles.
		int areaOfEffect = (int)ParentDragon.SpellAreaOfEffectInTiles;
		IDamageProducer attacker = ParentDragon.DamageProducer;
		EnemyKingdomManager.Instance.Targets.InflictDamageInSphere (SpellMagnitudeAsDamage, center, areaOfEffect, Faction.HUMAN, attacker);
    }	

	protected void DisableElement(AttackableElement element)
	{
		// Elements that are not buildings are left unaffected.
		AttackableBuildingBase building = element as AttackableBuildingBase;
		if (building != null) {
			building.StatusModifierList.Disable (ParentDragon.SpellData.DurationInSeconds, ParentDragon.DamageProducer);
        }
	}

	protected List<AttackableElement> GetActualEffectReceivers (AttackableElement originalReceiver) {
		AttackableBuildingBase building = originalReceiver as AttackableBuildingBase;
		if (building != null) {
			DataForReceivingAttack dataForReceivingAttack = building.GetDataForReceivingAttack (ParentDragon.DamageProducer);
			// When the attack would hit a shield, the effect goes to every shield guarding the
			// building against this attacker instead of to the building.
			if (dataForReceivingAttack.impactType == ImpactType.SHIELD) {
				List<IShieldForBuilding> shields = building.StatusModifierList.GetShieldsForAttacker (ParentDragon.DamageProducer);
				return shields.ConvertAll<AttackableElement> (s => (AttackableElement)s);
			}
		}

		// Otherwise the original receiver is the only one.
		List<AttackableElement> elements = new List<AttackableElement> ();
		elements.Add (originalReceiver);
		return elements;
	}

	public void CancelCooldown()
	{
		ResetCooldown ();
	}

	/// <summary>
	/// Nothing is pooled at this level; overrides call base and then add their own prefabs.
	/// </summary>
	public virtual void AddPrefabsToResourcePool(int availableQuantityOfThisTroop) {}
}

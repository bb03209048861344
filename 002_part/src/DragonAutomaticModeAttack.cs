/*
 * Automatic dragon attack: on a cooldown it picks a target anywhere on the map and chooses fire
 * breath or the spell to use on it. GetSkillToActivate is the entry point: while any skill is
 * active it only restarts the cooldown clock; once the cooldown has passed it searches for a new
 * target unless a manual or next target is held, and returns a skill only when the target can be
 * attacked. Found targets go to the parent's SetNextTarget. UpdateTarget also turns off active
 * fire breath once it is near overheating. SetSkills must run before any skill check.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonAutomaticModeAttack : DragonAttackModeBase
{
    [SerializeField]
    private DragonAutomaticModeAttackSettings settings;

    /// <summary>
    /// Time.time of the last cooldown restart, in seconds.
    /// </summary>
    private float lastAttackTime = 0.0f;

    private FireBreathSkill firebreath;
    private DragonSpell spell;

    /// <summary>
    /// Set while the dragon heads to a next target; that target then counts as valid but cannot be
    /// attacked.
    /// </summary>
    private bool isMovingToNextTarget = false;

    private bool CanActivateFirebreathNow
    {
        get
        {
            // Fire breath is refused near overheating, not only when it cannot be activated.
            return firebreath.CanBeActivatedNow && !firebreath.IsNearToOverHeating;
        }
    }

    private bool CanActivateSpellNow
    {
        get
        {
            return spell.CanBeActivatedNow;
        }
    }

    // ************** PROPERTIES *************** //

    public int RangeInTiles
    {
        get
        {
            return settings.RangeInTiles;
        }
    }

    private bool IsTargetInRange
    {
        get
        {
            // A distance of zero or less means the dragon is already in range.
            return Parent.DistanceToGetInRange(CurrentTarget) <= 0.0f;
        }
    }

    public override bool IsCurrentTargetValid
    {
        get
        {
            // A live target stays valid out of range while it is being approached or was picked
            // manually.
            return base.IsCurrentTargetValid &&
                     (isMovingToNextTarget ||
                      hasManuallySelectedTarget ||
                      IsTargetInRange);
        }
    }

    private bool CanAttackTaget
    {
        get
        {
            // Attacking needs a live target, no pending move to it, and either a manual pick or
            // range.
            return base.IsCurrentTargetValid &&
                     (!isMovingToNextTarget) &&
                     (hasManuallySelectedTarget ||
                     IsTargetInRange);
        }
    }

    // ************** METHODS ************ //

    public void SetSkills(FireBreathSkill firebreath, DragonSpell spell)
    {
        this.firebreath = firebreath;
        this.spell = spell;
    }

    public override void UpdateTarget()
    {
        base.UpdateTarget();
        // Stops fire breath before it overheats, even while it is in use.
        if(Parent.SkillsForGameplay.IsSkillActive(DragonSkillType.Firebreath) && firebreath.IsNearToOverHeating)
        {
            Parent.SkillsForGameplay.DeactivateSkill(DragonSkillType.Firebreath);
        }

    }

    protected override void UpdateAutomaticTarget()
    {
    }

    public void SetNextTarget(AttackableElement nextTarget)
    {
        isMovingToNextTarget = true;
        // Next targets are flagged as manual, so the automatic search leaves them alone until the
        // flags are cleared.
        SetTarget(nextTarget, true);
    }

    public override void ResetTarget()
    {
        isMovingToNextTarget = false;
        base.ResetTarget();
    }

    public void ClearNextTarget()
    {
        isMovingToNextTarget = false;
    }

    public void ClearManuallySettedTarget()
    {
        hasManuallySelectedTarget = false;
    }

    public DragonSkillType GetSkillToActivate()
    {
        if (Parent.SkillsForGameplay.HasActiveSkill)
        {
            // Each call while a skill is active restarts the clock, so the cooldown counts from
            // the last such call.
            lastAttackTime = Time.time;
            return DragonSkillType.None;
        }

        if (Time.time - lastAttackTime > settings.CooldownBetweenAttacks)
        {
            if (!hasManuallySelectedTarget && !isMovingToNextTarget)
            {
                SetBestTarget();
            }
            // The clock restarts whether or not a skill is returned, so a failed check also waits
            // a full cooldown.
            lastAttackTime = Time.time;
            if (CanAttackTaget)
            {
                return ChooseSkillToActivate();
            }
        }
        return DragonSkillType.None;
    }

    private void SetBestTarget()
    {
        // Both flags are cleared first; if the parent refuses automatic targets or none is found,
        // the dragon is left without a target.
        ResetTarget();

        if (Parent.CanSetAutomaticTarget)
        {
            AttackableElement target = GetBestTargetInTheMap(Parent.FloorPosition);

            if (target != null)
            {
                Parent.SetNextTarget(target, true);
            }
        }
    }

    private bool IsNullOrWall(AttackableElement element)
    {
        return element == null || IsWall(element);
    }

    private AttackableElement GetBestTargetInTheMap(Vector3 center)
    {
        // Add some tiles to the diagonal (because the center of the radius is not the center of the map)
        int diagonal = Mathf.CeilToInt(Mathf.Sqrt(Mathf.Pow(SharedConstants.GetTerrainSize(), 2) * 2));
        // Example: a terrain size of 40 gives sqrt(3200) = 56.57, rounded up to 57 tiles; outside
        // the gameplay area the radius becomes 67.
        int diagonalPlusMargin = diagonal;
        if (!TownManager.Instance.LevelAttributes.gridAttributtes.IsPointInGameplayArea(center))
        {
            int assumedMaxMargin = 10;
            diagonalPlusMargin = diagonal + assumedMaxMargin;
        }

        return GetBestTarget(center, diagonalPlusMargin);
    }

    private DragonSkillType ChooseSkillToActivate()
    {
        DragonSkillType selectedSkill = SelectRandomSkill();

        // A spell that is not ready falls back to fire breath; if fire breath is also unavailable,
        // None is returned.
        if (selectedSkill == DragonSkillType.Spell && !CanActivateSpellNow)
        {
            selectedSkill = DragonSkillType.Firebreath;
        }
        
        if(CanActivateSkillNow(selectedSkill))
        {
            return selectedSkill;
        }

        return DragonSkillType.None;
    }

    private DragonSkillType SelectRandomSkill()
    {
        // Example: a minimum of 30 and a spell cooldown of 12.4 give 30 + 12 = 42 before clamping;
        // a longer spell cooldown makes fire breath likelier.
        int firebreathProbability = settings.FirebreathSelectionProbabilityExtremes.min + Mathf.RoundToInt(spell.CooldownDuration);
        firebreathProbability = settings.FirebreathSelectionProbabilityExtremes.Clamp(firebreathProbability);

        // The integer Range excludes 100, so values run from 0 to 99 and a probability of 42 means
        // 42 in 100.
        int randomValue = UnityEngine.Random.Range(0, 100);

        if (randomValue < firebreathProbability)
        {
            return DragonSkillType.Firebreath;
        }

        return DragonSkillType.Spell;
    }

    private bool CanActivateSkillNow(DragonSkillType skill)
    {
        switch (skill)
        {
            case DragonSkillType.Firebreath:
                return CanActivateFirebreathNow;
            case DragonSkillType.Spell:
                return CanActivateSpellNow;
            default:
                // Reached for None or any other type; no skill is activated.
                UnityEngine.Debug.LogWarning("Unrecognized skill type: " + skill);
                return false;
        }

    }
}

/*
 * Switches a dragon between its manual and automatic attack modes and carries targets across the
 * switch. Update must be called with the current mode: on entering Manual both modes are reset,
 * and on returning to Automatic the manual target is handed to automatic mode as a manually
 * selected one, or automatic mode is reset when there is none. Next-target and trap events only
 * touch automatic mode, and input is consumed only in Manual mode. Initialize must run first so
 * both modes know their parent and automatic mode has its skills.
 */
using UnityEngine;

[System.Serializable]
public class DragonAttackModesHelper
{
	[SerializeField] private DragonAutomaticModeAttack automaticModeAttack;
	[SerializeField] private DragonManualModeAttack manualModeAttack = new DragonManualModeAttack();

	/// <summary>
	/// The mode seen by the previous Update; switches are detected by comparing against it.
	/// </summary>
	private bool wasInManualMode = false;

	// ************ PROPERTIES *********** //

	public int AttackRangeInTilesInAutomaticMode
	{
		get { return automaticModeAttack.RangeInTiles; }
	}

	// ************ METHODS *********** //
	
	private DragonAttackModeBase GetCurrentAttackMode(DragonMode currentMode)
	{
		if (currentMode == DragonMode.Manual)
		{
			return manualModeAttack;
		}
		// Every mode other than Manual uses the automatic attack.
		return automaticModeAttack;
	}

	public AttackableElement GetCurrentTarget(DragonMode currentMode)
	{
		return GetCurrentAttackMode(currentMode).CurrentTarget;
	}

	public void ResetTarget()
	{
		automaticModeAttack.ResetTarget();
		manualModeAttack.ResetTarget();
	}

	public void SetAutomaticModeManualTarget(AttackableElement target)
	{
		automaticModeAttack.SetTarget(target, true);
	}
	
	public void SetAutomaticModeNextTarget(AttackableElement nextTarget)
	{
		automaticModeAttack.SetNextTarget(nextTarget);
	}

	public void OnEnterInNextTargetRange()
	{
		automaticModeAttack.ClearNextTarget();
	}

	public void OnTrapped()
	{
		automaticModeAttack.ClearNextTarget();
		// Being trapped drops both the next-target and the manual flags, so automatic mode may
		// search for a new target.
		automaticModeAttack.ClearManuallySettedTarget();
	}

	public bool IsCurrentTargetValid(DragonMode currentMode)
	{
		DragonAttackModeBase attackMode = GetCurrentAttackMode(currentMode);
		return attackMode.IsCurrentTargetValid;
	}

	public void Initialize(DragonAtEnemyKingdom parent, FireBreathSkill firebreath, DragonSpell spell)
	{
		manualModeAttack.Initialize(parent);
		automaticModeAttack.Initialize(parent);
		automaticModeAttack.SetSkills(firebreath, spell);
	}

	public void Update(DragonMode currentMode)
	{
		// A mode that is neither Manual nor Automatic changes nothing, including wasInManualMode.
		switch (currentMode)
		{
			case DragonMode.Manual:
				if (!wasInManualMode)
				{
					ResetTarget(); // the automatic tatget was saved and now is invalidated
				}
				manualModeAttack.UpdateTarget();
				wasInManualMode = true;
				break;
			case DragonMode.Automatic:
				if (wasInManualMode)
				{
					// Example: switching from Manual with target T gives automatic mode T flagged
					// as manual, so its own search does not replace T.
					SetManualTargetToAutomaticMode();
				}
				wasInManualMode = false;
				automaticModeAttack.UpdateTarget();
				break;
		}	
	}

	private void SetManualTargetToAutomaticMode()
	{
		if (manualModeAttack.CurrentTarget != null)
		{
			automaticModeAttack.SetTarget(manualModeAttack.CurrentTarget, true);
		}
		else
		{
			automaticModeAttack.ResetTarget();
		}
	}

	public void OnDrawGizmos(DragonMode currentMode)
	{
		if (currentMode == DragonMode.Manual)
		{
			manualModeAttack.DrawTargetSelectionRadiusGizmo();
		}
	}

	public DragonSkillType GetSkillToActivateInAutomaticMode()
	{
		return automaticModeAttack.GetSkillToActivate();
	}

	public void ProcessInput(DragonMode currentMode, out bool wasInputConsumed)
	{
		if (currentMode == DragonMode.Manual)
		{
			manualModeAttack.TrySelectTargetManually(out wasInputConsumed);
		}
		else
		{
			// Automatic mode never consumes input here.
			wasInputConsumed = false;
		}
	}
}

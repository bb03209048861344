/*
 * Raid step that enables spell input and ends once the selected dragon's spell skill is active. On
 * end it enables fire-breath input and tracks the flame strike.
 */
using UnityEngine;

public class TutorialStepDragonSpecialAttack1 : TutorialStepWithDelayAtEnd
{
	#region Aux Properties and events
		private IDragonSkillsForGameplay DragonSkill
		{
			get {
				return EnemyKingdomManager.Instance.SelectedDragon.SkillsForGameplay;
			}
		}
	#endregion

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		InputControllersForDragonAtRaid.Instance.SetActiveSpellForTutorial (true);
		uiTutorialStept.SetStep(stepName, sequence);
	}

	void Update(){
		// isActive keeps EndStep to a single call while the object stays active during the end
		// delay and the skill remains active.
		if(DragonSkill.IsSkillActive(DragonSkillType.Spell) && isActive){
			EndStep();
			isActive = false;
		}
	}

	protected override void EndStep ()
	{
		base.EndStep ();
		InputControllersForDragonAtRaid.Instance.SetActiveFirebreathForTutorial (true); 
		tracker.UsedFlameStrike ();
	}
}

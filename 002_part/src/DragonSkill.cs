/*
 * Base for dragon skills, tracking a cooldown that counts down by frame time from CooldownDuration
 * once StartCooldown runs. Initialize must set the parent dragon before IsActive or subclasses use
 * it. Awake sets the timer to -1 so a new skill can be activated at once. The timer keeps falling
 * below zero afterwards, and IsInCooldown treats any value at or below zero as ready.
 */
using UnityEngine;

public abstract class DragonSkill : MonoBehaviour, ICooldownInfo {

	[SerializeField] float effectDelayAfterActivation = 0;

	protected float EffectDelayAfterActivation { get { return effectDelayAfterActivation; } }

	protected bool IsActive { get { return ParentDragon.SkillsForGameplay.IsSkillActive (this); } }

	protected IDragonForSkill ParentDragon { get; private set; }

	protected bool IsInCooldown { get { return CooldownTimeLeft > 0; } }
	public virtual bool CanBeActivatedNow { get { return !IsInCooldown; } }
	public float CooldownTimeLeft { get; private set; }

	public abstract bool IsCancellable { get; }
	public abstract float CooldownDuration { get; }

	protected virtual void Awake () {
		ResetCooldown ();
	}

	public virtual void Initialize (IDragonForSkill parentDragon) {
		ParentDragon = parentDragon;
	}

	protected virtual void Update () {
		CooldownTimeLeft -= Time.deltaTime;
	}

	public abstract void OnActivated ();

	public virtual void OnDeactivated () {
	}

	public virtual void OnParentDead () {
	}

	protected void StartCooldown() {
		CooldownTimeLeft = CooldownDuration;
	}

    protected void ResetCooldown() {
		CooldownTimeLeft = -1;
	}
}

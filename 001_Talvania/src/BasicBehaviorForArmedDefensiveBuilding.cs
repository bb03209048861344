using System;
using UnityEngine;

/// <summary>
/// Creates basic armed building AI - rotates to the closest target in guard zone etc
/// </summary>
/// <remarks>
/// This class is not a MonoBehaviour itself. It's just created/updated/destoyed during
/// the parent BasicDefensiveBuildingInfo creation/update/destruction
/// </remarks>
[Serializable]
public abstract class BasicBehaviorForArmedDefensiveBuilding {
    /// <summary>
    /// The delegate to call when need to run custom effect transfer logics after effect is activated
    /// </summary>
    private Action ActiveEffectDelegate;
    /// <summary>
    /// Allow rotating object
    /// </summary>
    [SerializeField]
    private DefensiveBuildingRotableSection rotableSection;
    /// <summary>
    /// Manages skinned animation
    /// </summary>
    [SerializeField]
    private ArmedBuildingSkinnedAnimation skinnedAnimation;
    /// <summary>
    /// Parent building activation effect
    /// </summary>
    [SerializeField]
    private ArmedBuildingEffect effect;
    /// <summary>
    /// The time when effect can be activated next time
    /// </summary>
    private float nextEffectActivationTime;
    /// <summary>
    /// Flag indicates that this armed building is doing upgrade
    /// </summary>
    private bool isInUpgrade;
    /// <summary>
    /// Gets the effect interval.
    /// </summary>
    /// <value>The effect interval in seconds.</value>
    protected abstract float EffectActivationIntervalInSeconds { get; }

    /// <summary>
    /// Gets the effect.
    /// </summary>
    /// <value>The effect.</value>
    public ArmedBuildingEffect Effect { get { return effect; } }
    /// <summary>
    /// Gets the basic defensive building information.
    /// </summary>
    /// <value>The basic defensive building information.</value>
    public BasicDefensiveBuildingInfo BasicDefensiveBuildingInfo { get; private set; }
    /// <summary>
    /// Manage target selection according to behaviour
    /// </summary>
    /// <value>The target selector.</value>
    public IArmedBuildingTargetSelectorForEffects TargetSelector { get; private set; }
    /// <summary>
    /// Reference to element that hosts this behaviour
    /// </summary>
    /// <value>The parent.</value>
    private IAttackableElement Parent {
        get {
            // Null before Initialize has run; callers that use Parent before then get null.
            if (BasicDefensiveBuildingInfo == null) {
                return null;
            }

            // This cast throws if ElementBehaviour does not implement IAttackableElement.
            return (IAttackableElement)BasicDefensiveBuildingInfo.ElementBehaviour;
        }
    }
    /// <summary>
    /// Indicates that effect can be activated on update.
    /// </summary>
    /// <value><c>true</c> if should activate effect on update; otherwise, <c>false</c>.</value>
    protected virtual bool ShouldActivateEffectOnUpdate {
        get {
            // Both conditions are needed: the interval must have passed and at least one target
            // must be selected. Firing time is not saved while no target exists, so the next shot
            // comes as soon as a target appears.
            return nextEffectActivationTime <= Time.time && TargetSelector.CurrentTargets.Count > 0;
        }
    }

    /// <summary>
    /// Initialize the specified basicDefensiveBuildingInfo, targetSelector and activeEffectDelegate.
    /// </summary>
    /// <param name="basicDefensiveBuildingInfo">Basic defensive building info.</param>
    /// <param name="targetSelector">Armed building target selector for effects.</param>
    /// <param name="activeEffectDelegate">Active effect delegate.</param>
    public void Initialize(BasicDefensiveBuildingInfo basicDefensiveBuildingInfo, IArmedBuildingTargetSelectorForEffects targetSelector,
            Action activeEffectDelegate) {
        TargetSelector = targetSelector;
        BasicDefensiveBuildingInfo = basicDefensiveBuildingInfo;
        ActiveEffectDelegate = activeEffectDelegate;

        // The upgrade flag is read only here, so an upgrade that starts or ends later does not
        // change it for this instance.
        CheckBuildingStatus();
        // Parent must already be available, so BasicDefensiveBuildingInfo has to be set before
        // this line.
        effect.ParentBuilding = (IArmedBuildingDataForEffect)Parent;
        InitializeAnimation();
        AddPrefabsToResourcePool();
    }

    /// <summary>
    /// Checks the building status.
    /// </summary>
    private void CheckBuildingStatus() {
        isInUpgrade = BasicDefensiveBuildingInfo.TimeGate != null
            && BasicDefensiveBuildingInfo.TimeGate.IsActive &&
            BasicDefensiveBuildingInfo.TimeGate.Type == TimeGateType.Upgrade;
    }

    /// <summary>
    /// If effect shoots some prefabs (bullets etc.) they need to be added to resource pool
    /// </summary>
    protected virtual void AddPrefabsToResourcePool() {
        effect.AddPrefabsToResourcePool();
    }

    /// <summary>
    /// Initializes the animation.
    /// </summary>
    private void InitializeAnimation() {
        // Needs BasicDefensiveBuildingInfo set first; it supplies both the game object and the
        // rotable transform.
        skinnedAnimation.Initialize(BasicDefensiveBuildingInfo.gameObject);
        rotableSection.SectionTransform = BasicDefensiveBuildingInfo.RotableSectionTransform;
    }

    /// <summary>
    /// Update the specified isDisabled.
    /// </summary>
    /// <param name="isDisabled">If set to <c>true</c> is disabled.</param>
    public void Update(bool isDisabled) {
        // A dead or upgrading building does nothing at all, not even clearing its targets or
        // turning.
        if (Parent.IsDead || isInUpgrade) {
            return;
        }

        if (isDisabled) {
            // Targets are cleared so a building that comes back from being disabled has to pick
            // targets again rather than firing on stale ones.
            TargetSelector.ClearTargets();
            return;
        }

        Update();
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update() {
        // Selection is refreshed first so the fire check and the rotation both use this frame's
        // targets.
        TargetSelector.UpdateSelection();
        TryActivateEffectOnUpdate();
        UpdateRotableSection();
    }

    /// <summary>
    /// Activates the effect.
    /// </summary>
    private void ActivateEffect() {
        if (ActiveEffectDelegate != null) {
            // The delegate is optional; the animation and cooldown still run when it is null.
            ActiveEffectDelegate();
        }

        skinnedAnimation.PlayEffectActivationAnim();
        // Example: a shot at Time.time 10 with an interval of 1.5 allows the next shot at 11.5 or
        // later.
        nextEffectActivationTime = Time.time + EffectActivationIntervalInSeconds;
    }

    /// <summary>
    /// Tries to activate the effect on update.
    /// </summary>
    private void TryActivateEffectOnUpdate() {
        if (ShouldActivateEffectOnUpdate) {
            ActivateEffect();
        }
    }

    /// <summary>
    /// Updates the rotable section.
    /// </summary>
    private void UpdateRotableSection() {
        // A locked target that has died is treated like no target, and the section goes back to
        // guard mode.
        if (TargetSelector.CurrentLockedTarget != null && !TargetSelector.CurrentLockedTarget.IsDead) {
            rotableSection.UpdateInTargetMode(Parent.Position, TargetSelector.CurrentLockedTarget.Position);
        }
        else {
            rotableSection.UpdateInGuardMode();
        }
    }

    /// <summary>
    /// Notify building that it was destroyed
    /// </summary>
    public virtual void OnParentDead() {
        effect.OnParentBuildingDead();
    }

    /// <summary>
    /// Raises the locked target changed event.
    /// </summary>
    /// <param name="oldTarget">Old target.</param>
    public virtual void OnTargetChanged(IAttackableElement oldTarget) { }
}

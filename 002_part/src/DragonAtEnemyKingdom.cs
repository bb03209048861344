/*
 * Controls one dragon during a raid on an enemy kingdom. Awake clones the dragon's asset prefab as
 * a child, then sets up skills, movement, the attack-mode helper and status. Once OnLoaded has
 * copied the loading data and placed the dragon at flight height, Update advances status, mode
 * changes, movement, attacks and skills every frame. The mode is worked out on each read: Death
 * when dead, Manual when the dragon is selected and the manager is in manual mode, otherwise
 * Automatic. Status effects (trap, freeze, morph, timed modifiers) decide whether the dragon can
 * move, use skills, be targeted, be ridden or die. Health changes are reported to the transaction
 * service, and the spawn is reported to the replay recorder.
 */
using System;
using UnityEngine;
using Talvania.Utils;
using Logger = Talvania.Utils.Logger;

[RequireComponent(typeof(CharacterController))]
public class DragonAtEnemyKingdom : TroopAtEnemyKingdom, IDragonForSkill, IDragonAtEnemyKingdomForUI, IAttackableDragon, IDragonForRider, IDraggableElement, IDragonForResultsUI
{
    /// <summary>
    /// Localization key for the alert shown when a move or target order arrives while the dragon
    /// cannot move.
    /// </summary>
    private const string DRAGON_SHACKLED_KEY = "RAID_DRAGON_SHACKLED";

    [SerializeField] private BasicParticlesAndSoundsForDragons particlesAndSounds;
    [SerializeField] private DragonMovementAtEnemyKingdomHelper movement;
    [SerializeField] private DragonAttackModesHelper attackModesHelper;
    [SerializeField] private DragonSkills skills;
    [SerializeField] private DragonGeneralData assetsPrefab;

    /// <summary>
    /// Per-dragon clone of assetsPrefab, created in Awake and parented to this object. Animation,
    /// audio, model parts, rider animations and per-level data are read from it, while texture and
    /// mask names are still read from the prefab.
    /// </summary>
    private DragonGeneralData assetsInstance;
    /// <summary>
    /// Set only in OnLoaded, after rider perks adjust the loaded value, so it stays zero until
    /// then.
    /// </summary>
    private int maxHealth;
    private DragonStatusAtEnemyKingdom status = new DragonStatusAtEnemyKingdom();
    /// <summary>
    /// Exposed as CanSetAutomaticTarget and starts true; this class only stores it.
    /// </summary>
    private bool canFindTargetsOutOfRange = true;

    /// <summary>
    /// Mode seen on the previous check, compared with CurrentMode to detect a switch.
    /// </summary>
    private DragonMode lastFrameDragonMode;
    private int level;
    /// <summary>
    /// Update skips all dragon logic until OnLoaded sets this, so the helpers never run with an
    /// unset level, type or position.
    /// </summary>
    private bool isLoaded;

    public DragonRecorder Recorder { get; private set; }

    protected override BasicParticlesAndSoundsForTroops BasicParticlesAndSounds
    {
        get { return particlesAndSounds; }
    }

    public DragonStatusAtEnemyKingdom Status { get { return status; } }
    public IDragonStatusForSkills StatusForSkills { get { return status; } }
    public DragonSubtype DragonSubtype { get { return assetsPrefab.Subtype; } }
    public BuildingType PreferredBuildingsToTarget { get { return assetsPrefab.PreferredBuildingsToTarget; } }
    public BuildingSubtype PreferredBuildingSubtypeToTarget { get { return assetsPrefab.PreferredBuildingSubtypeToTarget; } }

    public override int Subtype
    {
        get { return (int)this.DragonSubtype; }
    }

    public T GetElementAffectedByTheDrag<T>() where T : class
    {
        return this as T;
    }

    /// <summary>
    /// Depends on BaseType, CurrentType and Level, which are all filled in by OnLoaded.
    /// </summary>
    private DragonGeneralDataByLevel GeneralDataPerLevel { get { return assetsInstance.GetDataForLevel(BaseType, CurrentType, Level); } }

    public override int MaxHealth { get { return maxHealth; } }
    public DragonMovementAtEnemyKingdomHelper Movement { get { return movement; } }
    public int Level { get { return level; } }
    /// <summary>
    /// Death takes priority over everything. A selected live dragon is Manual only while the
    /// manager's manual mode is on; any other live dragon, selected or not, is Automatic.
    /// </summary>
    private DragonMode CurrentMode { get { return IsDead ? DragonMode.Death : (IsSelected && EnemyKingdomManager.Instance.IsInDragonManualMode ? DragonMode.Manual : DragonMode.Automatic); } }
    public IDamageProducer DamageProducer { get { return this; } }
    public AttackableElement CurrentTarget { get { return attackModesHelper.GetCurrentTarget(CurrentMode); } }

    public int FireBreathDamagePerSecond { get { return assetsInstance.FireBreathSettings.GetDamage(BaseType, this.CurrentType, level); } }

    public int SpellAreaOfEffectInTiles { get { return assetsInstance.SpellAreaOfEffectInTiles; } }
    public DragonSpellGeneralData SpellData { get { return GeneralDataPerLevel.SpellData; } }

    public Vector3 CenterPosition { get { return assetsInstance.ModelData.CenterPoint.position; } }
    public Vector3 MouthOffset { get { return skills.MouthOffset; } }
    /// <summary>
    /// The offset is rotated by the current facing, so the mouth follows turns. For example, an
    /// offset of (0,0,2) with the dragon turned 90° about Y gives Position plus (2,0,0).
    /// </summary>
    public Vector3 MouthPosition { get { return Position + MyTransform.rotation * skills.MouthOffset; } }
    /// <summary>
    /// Drops the flight height so that range and movement calculations work on the ground plane.
    /// </summary>
    public Vector3 FloorPosition { get { return new Vector3(Position.x, 0, Position.z); } }

    private bool IsSelected { get { return EnemyKingdomManager.Instance.SelectedDragon == this; } }

    protected override string CurrentAnimName { get { return GetDragonAnimNameForRiderState(CurrentRiderAnim); } }

    /// <summary>
    /// Firebreath is checked first, so it wins if both skills report active. This value also
    /// selects the dragon's own clip through CurrentAnimName.
    /// </summary>
    public RiderAnim CurrentRiderAnim
    {
        get
        {
            if (skills.IsSkillActive(DragonSkillType.Firebreath))
                return RiderAnim.Firebreath;
            if (skills.IsSkillActive(DragonSkillType.Spell))
                return RiderAnim.SpellActivation;
            return RiderAnim.DragonMoving;
        }
    }

    public Transform ParentTransformForRider { get { return MyTransform; } }
    public RiderAnimationPackage AnimationPackageForRider { get { return assetsInstance.RiderAnimations; } }
    /// <summary>
    /// Lets the rider sync its animation to the current time of the dragon's playing clip.
    /// </summary>
    public float CurrentAnimTimeForRider { get { return MyAnimation[CurrentAnimName].time; } }
    public bool CanBeRidden { get { return !IsDead && status.CanBeRidden; } }

    protected DragonSkills Skills { get { return skills; } }
    public IDragonSkillsForHUD SkillsForHUD { get { return skills; } }
    public IDragonSkillsForGameplay SkillsForGameplay { get { return skills; } }

    public override TroopType TroopType { get { return TroopType.Dragon; } }
    public override TroopAbilityType AbilityType { get { return TroopAbilityType.Flying; } }

    public override bool CanBeAddedToResourcePool { get { return true; } }

    public DragonFamily Family { get; private set; }
    public DragonType BaseType { get; private set; }
    public DragonType CurrentType { get; private set; }

    public override bool CanBeAttackTarget { get { return status.CanBeTargeted; } }

    public bool ShouldShowTitle { get { return !IsDead && IsSelected && CurrentMode == DragonMode.Automatic; } }
    public bool ShouldShowTargetIndicator { get { return !IsDead && IsSelected && attackModesHelper.IsCurrentTargetValid(CurrentMode); } }
    public bool CanSetAutomaticTarget { get { return canFindTargetsOutOfRange; } set { canFindTargetsOutOfRange = value; } }

    /// <summary>
    /// The asset clone must exist before anything reads it: the animation and audio overrides and
    /// the status center point all come from assetsInstance. Skills are initialized before the
    /// attack helper, which receives the firebreath and spell skills.
    /// </summary>
    protected override void Awake()
    {
        this.Recorder = new DragonRecorder(this);
        IntantiateAssets();
        base.Awake();
        InitializeSkills();
        movement.Initialize(this);
        attackModesHelper.Initialize(this, skills.Firebreath, skills.Spell);
        status.Initialize(this.name, assetsInstance.ModelData.CenterPoint);
    }

    private void InitializeSkills()
    {
        skills.Initialize(MyTransform, this);
        // Each activation plays the skill sound and, for a spell, schedules the spell's end.
        skills.SkillActivated += OnSkillActivated;
    }

    private void IntantiateAssets()
    {
        // The clone is placed at this dragon's origin, so the model shares its transform.
        this.assetsInstance = Instantiate(assetsPrefab) as DragonGeneralData;
        this.assetsInstance.transform.parent = this.transform;
        this.assetsInstance.transform.localPosition = Vector3.zero;
    }

    protected override Animation GetAnimationComponent()
    {
        return this.assetsInstance.AnimationComponent;
    }

    protected override AudioSource GetAudioSourceComponent()
    {
        return this.assetsInstance.AudioSourceComponent;
    }

    /// <summary>
    /// Status updates first so that modifiers that expired this frame, such as a freeze, no longer
    /// block movement or skills. The mode check runs before movement and attacks so that firebreath
    /// is cut before the new mode acts.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (isLoaded)
        {
            this.status.Update();
            this.CheckDragonModeChanges();
            this.movement.Update(CurrentMode, MyTransform, status.MovementSpeedMultiplier, status.CanMove);
            this.attackModesHelper.Update(CurrentMode);
            this.UpdateActiveSkill();
        }
    }

    public int AttackRangeInTilesInAutomaticMode { get { return attackModesHelper.AttackRangeInTilesInAutomaticMode; } }

    /// <summary>
    /// When status forbids skills, any active skill is stopped. Only Automatic mode starts skills
    /// here; in Manual mode skills start through TryToStartManualAttack, and in Death mode nothing
    /// further happens.
    /// </summary>
    private void UpdateActiveSkill()
    {
        DragonMode currentMode = CurrentMode;

        if (status.CanUseSkills(currentMode) == false)
        {
            skills.DeactivateActiveSkill();
        }
        else if (currentMode == DragonMode.Automatic)
        {
            UpdateActiveSkillInAutomaticMode();
        }
    }

    private void UpdateActiveSkillInAutomaticMode()
    {
        // Skills fire only after the flight to the desired position is finished; while the dragon
        // is still flying, any active skill is stopped.
        bool isInAutomaticModeMovement = movement.AutoMovementBasicData.IsInDesiredPosition;

        if (isInAutomaticModeMovement)
        {
            attackModesHelper.OnEnterInNextTargetRange();
            DragonSkillType skillType = attackModesHelper.GetSkillToActivateInAutomaticMode();

            if (skillType != DragonSkillType.None)
            {
                skills.ActivateSkill(skillType);
            }
        }
        else
        {
            skills.DeactivateActiveSkill();
        }
    }

    /// <summary>
    /// A mode switch, such as the player selecting the dragon while manual mode is on, stops
    /// firebreath so that it does not carry over into the new mode. A spell is left to end on its
    /// own schedule.
    /// </summary>
    private void CheckDragonModeChanges()
    {
        if (lastFrameDragonMode != CurrentMode)
        {
            skills.DeactivateSkill(DragonSkillType.Firebreath);
            lastFrameDragonMode = CurrentMode;
        }
    }

    private void OnDrawGizmos()
    {
        attackModesHelper.OnDrawGizmos(CurrentMode);
    }

    /// <summary>
    /// The data must be copied first, because recording the spawn reads ID, level, type, family and
    /// maxHealth. isLoaded is set last, which releases Update.
    /// </summary>
    public override void OnLoaded(ITroopAtEnemyKingdomLoadingData loadingData, Transform parent, Vector3 initialPosition)
    {
        CopyDataFromLoadingData(loadingData);
        SetTexture(loadingData);
        RecordSpawnDragon(initialPosition);
        InitializeTransform(parent, initialPosition);
        base.OnLoaded(loadingData, parent, initialPosition);
        this.isLoaded = true;
    }

    private void RecordSpawnDragon(Vector3 initialPosition)
    {
        // The spawn is recorded only when an EnemyTownManager exists, and LastTimeInRecord is
        // stamped with the recorder's time at spawn.
        if (EnemyTownManager.Instance != null)
        {
            EnemyTownManager.Instance.ReplayEventRecorder.RecordSpawnDragon(this.ID, initialPosition, this.Level, this.Subtype, (int)this.CurrentType, (int)this.Family, this.maxHealth);
            LastTimeInRecord = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
        }
    }

    private void InitializeTransform(Transform parent, Vector3 initialPosition)
    {
        this.MyTransform.parent = parent;
        // x and z come from the given point, and y is forced to the configured flight height. The
        // desired position is set to the same point so automatic movement starts at rest.
        this.MyTransform.position = new Vector3(initialPosition.x, MainConfig.Instance.DragonFlightHeight, initialPosition.z);
        this.movement.AutoMovementBasicData.DesiredDragonPosition = this.MyTransform.position;
    }

    private void CopyDataFromLoadingData(ITroopAtEnemyKingdomLoadingData loadingData)
    {
        // The loading data must be a DragonAtEnemyKingdomLoadingData; the direct cast throws
        // InvalidCastException for any other type.
        DragonAtEnemyKingdomLoadingData dragonLoadingData = (DragonAtEnemyKingdomLoadingData)loadingData;
        this.ID = dragonLoadingData.Id;
        this.level = dragonLoadingData.level;
        this.maxHealth = RiderPerks.Instance.ApplyDragonMaxHitPointsChange(dragonLoadingData.maxHitPoints);
        this.Family = dragonLoadingData.family;
        this.BaseType = dragonLoadingData.baseType;
        this.CurrentType = dragonLoadingData.currentType;
    }

    private void SetTexture(ITroopAtEnemyKingdomLoadingData loadingData)
    {
        DragonAtEnemyKingdomLoadingData dragonLoadingData = (DragonAtEnemyKingdomLoadingData)loadingData;
        this.assetsInstance.SetMaterial(dragonLoadingData.family);
        this.assetsInstance.LoadTexture(dragonLoadingData.currentType);
    }

    /// <summary>
    /// Works only in Manual mode when status allows skills. A manual activation also cancels any
    /// Untargetable modifiers.
    /// </summary>
    public void TryToStartManualAttack(DragonSkillType skillType)
    {
        DragonMode currentMode = CurrentMode;

        if (currentMode == DragonMode.Manual && status.CanUseSkills(currentMode))
        {
            this.skills.ActivateSkill(skillType);
            status.OnSkillActivatedManually();
        }
    }

    /// <summary>
    /// A spell is treated as one-shot: its end is scheduled for the spell clip's length minus 0.035
    /// s. For example, a 1.2 s clip ends the spell at 1.165 s.
    /// </summary>
    protected virtual void OnSkillActivated()
    {
        MainConfigBase.Instance.PlayOneShotAudioClip(MyAudioSource, skills.ActivationSound);

        if (skills.IsSkillActive(DragonSkillType.Spell))
        {
            string animName = GetDragonAnimNameForRiderState(RiderAnim.SpellActivation);
            Invoke(Helpers.NameOf(new Action(DeactivateSpell)), MyAnimation[animName].length - 0.035f);
        }
    }

    private void DeactivateSpell()
    {
        skills.DeactivateSkill(DragonSkillType.Spell);
    }

    /// <summary>
    /// On death the trap is released, freeze modifiers are cancelled, movement and skills are
    /// stopped and the target is cleared, all before the base death handling runs.
    /// </summary>
    protected override void OnDead()
    {
        status.OnParentDead();
        movement.OnParentDead();
        skills.OnParentDead();
        attackModesHelper.ResetTarget();
        base.OnDead();
    }

    protected override void OnDamageTaken(int damage)
    {
        // Every damage event sends the new health ratio to the transaction service.
        base.OnDamageTaken(damage);
        ReportHealthTransaction();
    }

    protected override void OnHealthRecovered()
    {
        // Healing is reported the same way as damage, so the stored ratio tracks both directions.
        base.OnHealthRecovered();
        ReportHealthTransaction();
    }

    private void ReportHealthTransaction()
    {
        Locator.TransactionForEnemyKingdom.ReportDragonHealthTransaction(this.ID, this.HealthRatio);
    }

    protected override void PlaySpawnSound()
    {
        assetsInstance.PlaySpawnSound();
    }

    public void PlaySound(AudioClip sound)
    {
        MainConfigBase.Instance.PlayOneShotAudioClip(MyAudioSource, sound);
    }

    /// <summary>
    /// Combines the base multiplier with the status modifiers. For example, a base of 1 and a 30%
    /// reduction modifier give 0.7.
    /// </summary>
    public override float ReceivedDamageMultiplier
    {
        get
        {
            return base.ReceivedDamageMultiplier * status.ReceivedDamageMultiplier;
        }
    }

    /// <summary>
    /// Requests the texture and mask for the loaded type ahead of SetTexture. The names come from
    /// assetsPrefab, and the completion callback does nothing.
    /// </summary>
    public override void PreLoadResources(ITroopAtEnemyKingdomLoadingData loadingData)
    {
        string textureName = GetTextureNameByType(loadingData);
        Locator.AssetLoader.LoadTexture(textureName, OnTexturePreloaded, null);

        string maskName = GetMaskNameByType(loadingData);
        Locator.AssetLoader.LoadTexture(maskName, OnTexturePreloaded, null);
    }

    private void OnTexturePreloaded(Texture2D texture, object param)
    {
    }

    private string GetTextureNameByType(ITroopAtEnemyKingdomLoadingData loadingData)
    {
        DragonAtEnemyKingdomLoadingData dragonLoadingData = (DragonAtEnemyKingdomLoadingData)loadingData;
        return assetsPrefab.GetTextureName(dragonLoadingData.currentType);
    }

    private string GetMaskNameByType(ITroopAtEnemyKingdomLoadingData loadingData)
    {
        DragonAtEnemyKingdomLoadingData dragonLoadingData = (DragonAtEnemyKingdomLoadingData)loadingData;
        return assetsPrefab.GetMaskName(dragonLoadingData.currentType);
    }

    /// <summary>
    /// While a DeadDisallowed modifier is active, lethal damage is clamped to leave 1 HP. For
    /// example, Health 50 and damage 80 become 49.
    /// </summary>
    protected override int AdjustReceivedDamage(int damage, IDamageProducer attacker)
    {
        damage = base.AdjustReceivedDamage(damage, attacker);

        if (status.CanDie == false && damage >= Health)
        {
            damage = Health - 1;
            Logger.Log(attacker.Name + " damage over " + name + " reduced because he can't die", DebugLogType.WeaponDamage);
        }

        return damage;
    }

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        skills.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
    }

    /// <summary>
    /// Ignored while already morphed. Hiding the model and setting IsMorphed makes the dragon
    /// unrideable and blocks its skills until EndMorph runs after the given duration.
    /// </summary>
    public void Morph(MorphedElement morphedElement, float duration)
    {
        if (status.IsMorphed == false)
        {
            assetsInstance.ModelData.Hide();
            morphedElement.Activate(MyTransform, duration);
            status.IsMorphed = true;
            EnemyKingdomManager.Instance.OnDragonBecameUnrideable(this);
            Invoke(Helpers.NameOf(new Action(EndMorph)), duration);
        }
    }

    private void EndMorph()
    {
        assetsInstance.ModelData.Show();
        status.IsMorphed = false;
    }

    /// <summary>
    /// Halves the current speed and sets the destination to the current position, so the dragon
    /// settles where it is.
    /// </summary>
    public void OnEnteredAutomaticModeMovement()
    {
        Movement.CurrentMovementSpeed *= 0.5f;
        Movement.AutoMovementBasicData.DesiredDragonPosition = Position;
    }

    public void ProcessInput(out bool wasInputConsumed)
    {
        attackModesHelper.ProcessInput(CurrentMode, out wasInputConsumed);
    }

    /// <summary>
    /// There are three cases. If the target is already in range, the dragon attacks without moving.
    /// If it can move, it flies to the nearest in-range point and queues the target. Otherwise the
    /// shackled alert appears, but only for a target the player chose.
    /// </summary>
    public void SetNextTarget(AttackableElement nextTarget, bool wasSelectedAutomatically)
    {
        Vector3 nearestPosition = GetNearestPositionToGetInRange(nextTarget);

        if (nearestPosition == this.FloorPosition)
        {
            Movement.AutoMovementBasicData.DesiredDragonPosition = this.FloorPosition;
            attackModesHelper.SetAutomaticModeManualTarget(nextTarget);
        }
        else if (status.CanMove)
        {
            Movement.AutoMovementBasicData.DesiredDragonPosition = nearestPosition;
            attackModesHelper.SetAutomaticModeNextTarget(nextTarget);
        }
        else if (wasSelectedAutomatically == false)
        {
            Locator.UIForEnemyTown.AlertMessageManager.Show(UITools.GetLocalizedCopy(DRAGON_SHACKLED_KEY));
        }
    }

    /// <summary>
    /// The current target is dropped if it would be out of range from the destination. A shackled
    /// dragon only shows the alert.
    /// </summary>
    public void TryMoveToPoint(Vector3 floorPoint)
    {
        if (status.CanMove)
        {
            ClearAutomaticModeTargetIfItWillBeOutOfRangeFromNewPosition(floorPoint);
            PlaySpawnSound();
            Movement.AutoMovementBasicData.DesiredDragonPosition = floorPoint;
        }
        else
        {
            Locator.UIForEnemyTown.AlertMessageManager.Show(UITools.GetLocalizedCopy(DRAGON_SHACKLED_KEY));
        }
    }

    /// <summary>
    /// Resetting the desired position to the current position makes the trapped dragon stop where
    /// it is.
    /// </summary>
    public void SetTrapped(ParticleSystem trappedParticles)
    {
        status.SetTrapped(trappedParticles);
        attackModesHelper.OnTrapped();
        movement.AutoMovementBasicData.DesiredDragonPosition = MyTransform.position;
    }

    public void ReleaseFromTrap()
    {
        status.ReleaseFromTrap();
    }

    /// <summary>
    /// The target is kept only when the destination is within automatic range, meaning
    /// DistanceToGetInRange is 0 or less.
    /// </summary>
    private void ClearAutomaticModeTargetIfItWillBeOutOfRangeFromNewPosition(Vector3 futurePosition)
    {
        AttackableElement target = attackModesHelper.GetCurrentTarget(CurrentMode);

        if (target != null)
        {
            float distanceFromFutureNewPosition = DistanceToGetInRange(futurePosition, target);

            if (distanceFromFutureNewPosition > 0)
            {
                attackModesHelper.ResetTarget();
            }
        }
    }

    /// <summary>
    /// Adds a one-unit margin past the range edge. For example, a collider distance of 10 and a
    /// range of 6 units give 4 + 1 = 5, so the point is 5 units along the straight line to the
    /// target. Only a target that is at least one unit inside range returns the current floor
    /// position.
    /// </summary>
    private Vector3 GetNearestPositionToGetInRange(AttackableElement target)
    {
        float distanceToTarget = DistanceToGetInRange(target) + 1;

        if (distanceToTarget <= 0)
        {
            return this.FloorPosition;
        }

        return FloorPosition + distanceToTarget * (target.Position - FloorPosition).normalized;
    }

    /// <summary>
    /// A positive result is how far outside the automatic range the position is; a negative result
    /// means it is inside. The range is converted from tiles to world units.
    /// </summary>
    private float DistanceToGetInRange(Vector3 initialPosition, AttackableElement target)
    {
        float currentDistance = target.GetDistanceToCollider(initialPosition);
        float rangeInWorldUnits = TownManager.Instance.ConvertTilesToWorldUnits(attackModesHelper.AttackRangeInTilesInAutomaticMode);
        return currentDistance - rangeInWorldUnits;
    }

    public float DistanceToGetInRange(AttackableElement target)
    {
        return DistanceToGetInRange(FloorPosition, target);
    }

    public override void AddMovementSpeedMultiplier(ParticleSystem particlesPrefab, float multiplier)
    {
        status.AddMovementSpeedMultiplier(particlesPrefab, multiplier);
    }

    public override void RemoveMovementSpeedMultiplier(float multiplier)
    {
        status.RemoveMovementSpeedMultiplier(multiplier);
    }

    /// <summary>
    /// The timed Frozen modifier blocks movement, skills and riding for its duration. The fly
    /// animation is slowed to 0.3 speed for that same time.
    /// </summary>
    public override void Freeze(ParticleSystem particlesPrefab, float time)
    {
        status.AddModifier(DragonStatusModifierType.Frozen, time, particlesPrefab);
        EnemyKingdomManager.Instance.OnDragonBecameUnrideable(this);
        StartAdditionalFreezeVisualEffects();
        Invoke(Helpers.NameOf(new Action(StopAdditionalFreezeVisualEffects)), time);
    }

    private void StartAdditionalFreezeVisualEffects()
    {
        string flyAnimName = GetDragonAnimNameForRiderState(RiderAnim.DragonMoving);
        MyAnimation[flyAnimName].speed = 0.3f;
    }

    private void StopAdditionalFreezeVisualEffects()
    {
        string flyAnimName = GetDragonAnimNameForRiderState(RiderAnim.DragonMoving);
        MyAnimation[flyAnimName].speed = 1;
    }

    /// <summary>
    /// Maps a rider animation state to the dragon's clip name. Any unknown state logs a warning and
    /// falls back to the fly clip.
    /// </summary>
    private string GetDragonAnimNameForRiderState(RiderAnim animState)
    {
        switch (animState)
        {
            case RiderAnim.DragonIdle:
                return assetsInstance.ModelData.IdleAnimName;
            case RiderAnim.Firebreath:
                return skills.FirebreathAnimName;
            case RiderAnim.SpellActivation:
                return skills.SpellAnimName;
            case RiderAnim.DragonMoving:
                return assetsInstance.ModelData.FlyAnimName;
            default:
                Debug.LogWarning("Unrecognized anim type: " + animState, this);
                return assetsInstance.ModelData.FlyAnimName;
        }
    }

    #region Explicit interface implementation
    /// <summary>
    /// Explicit interface members that forward to the inherited health, faction and facing members.
    /// </summary>
    float IDragonAtEnemyKingdomForUI.HealthRatio { get { return base.HealthRatio; } }
    void IDragonForSkill.RecoverHealth(int amount) { base.RecoverHealth(amount); }
    Faction IDragonForSkill.RivalFaction { get { return this.RivalFaction; } }
    int IDragonForSkill.Health { get { return this.Health; } }
    Vector3 IDragonForSkill.Forward { get { return this.Forward; } }
    float IDragonForResultsUI.HealthRatio { get { return this.HealthRatio; } }
    #endregion
}

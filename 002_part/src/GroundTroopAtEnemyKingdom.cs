/*
 * Base for troops that walk an enemy kingdom. It owns the spawned assets, a path-finding object, a
 * list of abilities supplied by subclasses and a list of status modifiers that scale movement
 * speed. Awake instantiates the assets and builds path finding. OnLoaded then sets ID and level,
 * records the spawn, places the assets and initializes path finding and abilities. Each frame,
 * Update advances path finding while the troop is alive, then updates abilities and timed
 * modifiers. Death schedules a cleanup after the death animation that spawns particles and
 * destroys the asset object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Talvania.Utils;

public abstract class GroundTroopAtEnemyKingdom : TroopAtEnemyKingdom, IGroundTroopForAbilities, IGroundTroopForInteraction, IMaterialForGroundTroop
{
    [SerializeField] protected BasicParticlesAndSoundsForGroundTroops media;
    [SerializeField] protected TroopAssetsInstance assetsInstance;

    protected override BasicParticlesAndSoundsForTroops BasicParticlesAndSounds { get { return media; } }
    IPathFindingForTroopAbility IGroundTroopForAbilities.PathFinding { get { return this.PathFinding; } }

    /// <summary>
    /// Set in Awake; every later use expects it to exist.
    /// </summary>
    public PathFinding PathFinding { get; private set; }

    public abstract GroundTroopAbility ActiveAbility { get; }

    public IDamageProducer DamageProducer
    {
        get { return this; }
    }

    public override TroopType TroopType
    {
        get { return TroopType.GROUND_TROOP; }
    }
    public TroopSubtype SubtypeEnum
    {
        get { return assetsInstance.Subtype; }
    }

    public override int Subtype
    {
        get { return (int)SubtypeEnum; }
    }


    protected int Level { get; private set; }

    public override int MaxHealth
    {
        get { return LevelData.HitPoints; }
    }


    /// <summary>
    /// Priority order is the death animation, then the running ability's animation, then walk above
    /// speed 0.5, else idle. Example: an alive troop moving at 0.3 with no ability running plays
    /// idle.
    /// </summary>
    protected override string CurrentAnimName
    {
        get
        {
            if (IsDead)
            {
                return assetsInstance.DeathAnimName;
            }
            if (ActiveAbility.IsPerformingAbilityNow)
            {
                return ActiveAbility.AnimName;
            }
            if (PathFinding.CurrentSpeed > 0.5f)
            {
                return assetsInstance.WalkAnimName;
            }
            return assetsInstance.IdleAnimName;
        }
    }

    virtual protected bool CanJumpOverWalls
    {
        get { return false; }
    }


    /// <summary>
    /// Read from the assets on every access, so it follows Level as soon as OnLoaded sets it.
    /// </summary>
    protected TroopGeneralDataPerLevel LevelData { get { return assetsInstance.GetDataForLevel(Level); } }

    public override bool CanBeHealed
    {
        get
        {
            // Troops with NO_ABILITY are never healable, whatever the base allows.
            return base.CanBeHealed && AbilityType != TroopAbilityType.NO_ABILITY;
        }
    }

    public AttackableElement CurrentTarget { get { return ActiveAbility.CurrentTarget; } }

	public override bool CanBeAddedToResourcePool
	{
		get { return false; }
	}

    public override bool CanBeAttackTarget
    {
        get { return true; }
    }

    protected NavMeshAgent NavAgent { get { return assetsInstance.NavAgent; } }


    /// <summary>
    /// Product of all active speed modifiers: 1 right after loading, 0 while frozen.
    /// </summary>
    public float MovementSpeedMultiplier
    {
        get; private set;
    }

    protected override void Awake()
    {
        // Assets come first because NavAgent, and in overrides the asset's components, are needed
        // by CreatePathFindingObject below.
        assetsInstance.InstantiateAssets(transform);
        base.Awake();
        PathFinding = CreatePathFindingObject();
    }

    /// <summary>
    /// Default path finding is the nav mesh with links traversed by jumping; subclasses may replace
    /// either part.
    /// </summary>
    protected virtual PathFinding CreatePathFindingObject()
    {
        return new NavMeshPathFinding(NavAgent, CreateNavMeshLinkTraversalObject());
    }

    protected virtual NavMeshLinkTraversal CreateNavMeshLinkTraversalObject()
    {
        return new NavMeshLinkTraversalByJumping();
    }

    protected override Animation GetAnimationComponent()
    {
        return assetsInstance.AnimationComponent;
    }

    protected override AudioSource GetAudioSourceComponent()
    {
        return assetsInstance.AssetsInstance.audio;
    }

    public override void OnLoaded(ITroopAtEnemyKingdomLoadingData loadingData, Transform parent, Vector3 initialPosition)
    {
		// ID and Level are set first because the spawn record and the LevelData used by abilities
		// depend on them. Assets are placed before path finding, which needs the asset transform.
		ID = loadingData.Id;
        Level = ((GroundTroopAtEnemyKingdomLoadingData)loadingData).Level;
        RecordSpawnTroop(initialPosition);
        InitializeAssetsInstance(parent, initialPosition);
        InitializePathFinding();
        InitializeAbilities();
        // Reset to normal speed before the base loading runs.
        MovementSpeedMultiplier = 1.0f;
        base.OnLoaded(loadingData, parent, initialPosition);
    }

    private void RecordSpawnTroop(Vector3 initialPosition)
    {
        if (EnemyTownManager.Instance != null) // UNIT_TEST
        {
            EnemyTownManager.Instance.ReplayEventRecorder.RecordSpawnTroop(ID, initialPosition, Level, Subtype);
            LastTimeInRecord = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
        }
    }

    private void InitializeAssetsInstance(Transform parent, Vector3 initialPosition)
    {
        assetsInstance.Initialize(initialPosition, parent, EnemyKingdomManager.Instance.TroopAssets.GetMaterial(SubtypeEnum));
    }

    protected virtual void InitializePathFinding()
    {
        PathFinding.Initialize(assetsInstance.AssetsInstance.transform, this);
        // Copied from the virtual property, which is false unless a subclass overrides it.
        PathFinding.CanJumpOverWalls = CanJumpOverWalls;
    }

    /// <summary>
    /// Cached by InitializeAbilities because AllAbilities builds a new list on every call.
    /// UpdateAbilities walks this cached list.
    /// </summary>
    List<GroundTroopAbility> allAbilities;

    protected abstract List<GroundTroopAbility> AllAbilities { get; }

    protected virtual void InitializeAbilities()
    {
        allAbilities = AllAbilities;
        // One AnimEventPlayer from the asset's children is shared by every ability.
        AnimEventPlayer animEvents = assetsInstance.AssetsInstance.GetComponentInChildren<AnimEventPlayer>();
        foreach (GroundTroopAbility ability in allAbilities)
        {
            ability.Initialize(this, assetsInstance.AssetsInstance, LevelData, animEvents);
        }
    }


    protected override void Update()
    {
        if (!IsDead)
        {
            // Movement stops at death, but abilities and modifiers keep ticking, so timed effects
            // can still expire.
            PathFinding.Update();
        }

        UpdateAbilities();
        UpdateStatusModifiers();

        base.Update();
    }

    private void UpdateAbilities()
    {
        foreach (GroundTroopAbility ability in allAbilities)
        {
            ability.Update();
        }
    }

    private GroundTroopStatusAtEnemyKingdom statusModifiers = new GroundTroopStatusAtEnemyKingdom();

    private void UpdateStatusModifiers()
    {
        List<GroundTroopStatusModifierType> removedStatus;
        // Finished timed modifiers are dropped from the list and each affected type is
        // re-evaluated here. For example, a frozen troop regains speed when its timer runs out.
        statusModifiers.Update(out removedStatus);
        foreach (GroundTroopStatusModifierType type in removedStatus)
        {
            OnStatusModified(type);
        }
    }

    protected override void OnDead()
    {
        PathFinding.OnParentDead();
        // Cleanup waits for the death clip's length, so the animation finishes before the asset is
        // destroyed.
        Invoke(Helpers.NameOf((Action)OnDeathSequenceEnded), MyAnimation[assetsInstance.DeathAnimName].length);
        base.OnDead();
    }

    protected virtual void OnDeathSequenceEnded()
    {
        media.SpawnDeathParticles(assetsInstance.AssetsInstance.transform);
        // Destroys only the asset object; this component stays.
        Destroy(assetsInstance.AssetsInstance.gameObject);
    }

    protected override void PlaySpawnSound()
    {
        assetsInstance.AssetsInstance.PlaySpawnSound();
    }

    private void AddStatusModifier(GroundTroopStatusModifier modifier)
    {
        statusModifiers.Add(modifier);
		Logger.Log("Added troop status modifier " + modifier.Type + " (" + modifier.Magnitude + ") to " + name, this, DebugLogType.GAME_LOGIC);
        // The effect is applied immediately rather than on the next Update.
        OnStatusModified(modifier.Type);
    }

    private void OnStatusModified(GroundTroopStatusModifierType type)
    {
        switch (type)
        {
            case GroundTroopStatusModifierType.MovementSpeedMultiplier:
                OnMovementSpeedModified();
                break;
        }
    }

    /// <summary>
    /// Recomputes the multiplier from every active modifier and applies it to walk and idle
    /// animation speed. Example: slows of 0.5 and 0.8 give 0.4, so the particles play; with no
    /// slows left the multiplier is 1 and they stop.
    /// </summary>
    private void OnMovementSpeedModified()
    {
        MovementSpeedMultiplier = statusModifiers.GetMultiplierMagnitude(GroundTroopStatusModifierType.MovementSpeedMultiplier);
        MyAnimation[assetsInstance.WalkAnimName].speed = MovementSpeedMultiplier;
        MyAnimation[assetsInstance.IdleAnimName].speed = MovementSpeedMultiplier;
        // Any multiplier from 0.999 up counts as full speed for the particles.
        if (MovementSpeedMultiplier < 0.999f)
        {
            (BasicParticlesAndSounds as BasicParticlesAndSoundsForGroundTroops).PlaySlowDownParticles();
        }
        else
        {
            (BasicParticlesAndSounds as BasicParticlesAndSoundsForGroundTroops).StopSlowDownParticles();
        }
    }

    private void RemoveStatusModifier(GroundTroopStatusModifierType type, float magnitude)
    {
        // Removes one modifier of this type whose magnitude approximately matches, timed ones
        // included. With no match the list is unchanged, but speed is still recomputed.
        statusModifiers.Remove(type, magnitude);
		Logger.Log("Removed troop status modifier " + type + " (" + magnitude + ") from " + name, this, DebugLogType.GAME_LOGIC);
        OnStatusModified(type);
    }

    protected virtual void OnDrawGizmos()
    {
        if (Application.isPlaying)
        {
            // PathFinding only exists after Awake, which runs in play mode.
            PathFinding.OnDrawGizmos();
        }
    }

    public TroopGeneralDataPerLevel GetDataForLevel(int level)
    {
        return assetsInstance.GetDataForLevel(level);
    }

	public virtual void AddMaterialToCache(TroopMaterials materialCache, int level)
	{
		assetsInstance.AddMaterialToCache(materialCache, level);
	}

    public override void AddMovementSpeedMultiplier(ParticleSystem particlesPrefab, float multiplier)
    {
        AddStatusModifier(new GroundTroopStatusModifier(GroundTroopStatusModifierType.MovementSpeedMultiplier, multiplier));
    }

    public override void RemoveMovementSpeedMultiplier(float multiplier)
    {
        RemoveStatusModifier(GroundTroopStatusModifierType.MovementSpeedMultiplier, multiplier);
    }

    public override void Freeze(ParticleSystem particlesPrefab, float time)
    {
        // Freezing is a timed speed multiplier of 0, so the product stays 0, whatever else is
        // active, until it expires after time seconds.
        AddStatusModifier(new TimedGroundTroopStatusModifier(GroundTroopStatusModifierType.MovementSpeedMultiplier, 0, time));
    }

    #region IGroundTroopForAbilities
    /// <summary>
    /// These explicit interface members expose the base troop's protected operations to abilities.
    /// </summary>
    void IGroundTroopForAbilities.PlayLoopedSound(AudioClip clip)
    {
        base.PlayLoopedSound(clip);
    }

    void IGroundTroopForAbilities.StopLoopedSound(AudioClip clip)
    {
        base.StopLoopedSound(clip);
    }

    void IGroundTroopForAbilities.RecoverHealthPct(int recoveredHealthPct)
    {
        base.RecoverHealthPct(recoveredHealthPct);
    }

    float IGroundTroopForAbilities.HealthPct
    {
        get { return base.HealthPct; }
    }

    Transform IGroundTroopForAbilities.MyTransform
    {
        get { return base.MyTransform; }
    }
    #endregion
}

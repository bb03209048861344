using UnityEngine;

/// <summary>
/// A unit the attacker brings into a raid: a ground troop or a dragon. It is spawned from a prefab
/// with its loading data, plays its animation each frame and damages the defender's elements.
/// </summary>
public abstract class TroopAtEnemyTown : AttackableElement, IDamageProducer
{
    public override ElementType ElementType
    {
        get { return ElementType.Troop; }
    }

    /// <summary>
    /// Troops fight for the attacker.
    /// </summary>
    public override Faction Faction
    {
        get { return Faction.Player; }
    }

    public override bool CanBeHealed
    {
        get { return true; }
    }

    public abstract TroopType TroopType { get; }

    public abstract TroopAbilityType AbilityType { get; }

    /// <summary>
    /// Whether instances of this troop may be kept in the town's resource pool.
    /// </summary>
    public abstract bool CanBeAddedToResourcePool { get; }

    /// <summary>
    /// Raid time of this troop's last replay event, the start of its next recorded move.
    /// </summary>
    public float LastTimeInRecord { get; set; }

    protected Animation MyAnimation { get; private set; }

    protected AudioSource MyAudioSource { get; private set; }

    protected abstract string CurrentAnimName { get; }

    protected abstract Animation GetAnimationComponent();

    protected abstract AudioSource GetAudioSourceComponent();

    protected abstract void PlaySpawnSound();

    protected override void Awake()
    {
        base.Awake();
        MyAnimation = GetAnimationComponent();
        MyAudioSource = GetAudioSourceComponent();
    }

    /// <summary>
    /// Starts the troop at full health where it was spawned. Subclasses copy their data first,
    /// because MaxHealth comes from it.
    /// </summary>
    public virtual void OnLoaded(ITroopAtEnemyKingdomLoadingData loadingData, Transform parent, Vector3 initialPosition)
    {
        if (string.IsNullOrEmpty(ID))
        {
            ID = loadingData.Id;
        }
        OnElementLoaded();
        PlaySpawnSound();
    }

    /// <summary>
    /// Called on the prefab before the raid, to start loading what its instances will need.
    /// </summary>
    public virtual void PreLoadResources(ITroopAtEnemyKingdomLoadingData loadingData)
    {
    }

    /// <summary>
    /// Called on the prefab with the number of instances the raid may spawn.
    /// </summary>
    public virtual void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
    }

    protected virtual void Update()
    {
        UpdateAnimation();
    }

    private void UpdateAnimation()
    {
        string animName = CurrentAnimName;
        if (MyAnimation != null && !string.IsNullOrEmpty(animName) && !MyAnimation.IsPlaying(animName))
        {
            MyAnimation.CrossFade(animName);
        }
    }
}

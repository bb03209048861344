using System.Collections.Generic;
using UnityEngine;
using Talvania.Utils;
using Logger = Talvania.Utils.Logger;

/// <summary>
/// Base of everything that takes part in a raid and can be hit: the attacker's troops and dragons
/// and the defender's buildings. It keeps the health, applies the received damage modifiers and
/// reports hits, heals and the death to the enemy town.
/// </summary>
public abstract class AttackableElement : MonoBehaviour, IAttackableElement
{
    private List<ReceivedDamageModifier> receivedDamageModifiers = new List<ReceivedDamageModifier>();
    private Collider myCollider;

    #region Properties

    public string ID { get; protected set; }

    public abstract ElementType ElementType { get; }

    public abstract int Subtype { get; }

    /// <summary>
    /// The side this element fights for; its rival is the other side.
    /// </summary>
    public abstract Faction Faction { get; }

    public Faction RivalFaction
    {
        get { return Faction == Faction.Player ? Faction.Enemy : Faction.Player; }
    }

    public string Name
    {
        get { return name; }
    }

    public abstract bool CanBeAttackTarget { get; }

    public virtual bool CanBeHealed
    {
        get { return false; }
    }

    public int Health { get; protected set; }

    public abstract int MaxHealth { get; }

    public bool IsDead { get; private set; }

    /// <summary>
    /// True once the element's data is loaded and its health set.
    /// </summary>
    protected bool IsLoaded { get; private set; }

    /// <summary>
    /// Health between 0 and 1.
    /// </summary>
    public float HealthRatio
    {
        get { return MaxHealth > 0 ? (float)Health / MaxHealth : 0f; }
    }

    /// <summary>
    /// Health between 0 and 100.
    /// </summary>
    public float HealthPct
    {
        get { return HealthRatio * 100f; }
    }

    public bool NeedsHealing
    {
        get { return CanBeHealed && !IsDead && Health < MaxHealth; }
    }

    public Transform MyTransform { get; private set; }

    /// <summary>
    /// The HUD the enemy town's interface gave this element.
    /// </summary>
    public HudAttackableElement HudUnit { get; set; }

    public Vector3 Position
    {
        get { return MyTransform.position; }
    }

    public Quaternion Rotation
    {
        get { return MyTransform.rotation; }
    }

    public Vector3 Forward
    {
        get { return MyTransform.forward; }
    }

    /// <summary>
    /// Height of the HUD above the element's position.
    /// </summary>
    public virtual float HudOffsetY
    {
        get { return hudOffsetY; }
    }

    [SerializeField] private float hudOffsetY = 5f;

    [SerializeField] private UIHealthBarType healthBarType;

    /// <summary>
    /// The look of this element's health bar on its HUD.
    /// </summary>
    public UIHealthBarType HealthBarType
    {
        get { return healthBarType; }
    }

    /// <summary>
    /// Product of the modifiers still running; 1 without any.
    /// </summary>
    public virtual float ReceivedDamageMultiplier
    {
        get
        {
            receivedDamageModifiers.RemoveAll(m => m.HasExpired);
            float multiplier = 1f;
            foreach (ReceivedDamageModifier modifier in receivedDamageModifiers)
            {
                multiplier *= modifier.Multiplier;
            }
            return multiplier;
        }
    }

    protected IReplayEventRecorder ReplayEventRecorder
    {
        get { return EnemyTownManager.Instance != null ? EnemyTownManager.Instance.ReplayEventRecorder : null; }
    }

    #endregion

    #region Static

    /// <summary>
    /// The element that owns a collider hit by a ray, or null.
    /// </summary>
    public static AttackableElement GetFromCollider(Collider collider)
    {
        if (collider == null)
        {
            return null;
        }
        return collider.GetComponentInParent<AttackableElement>();
    }

    #endregion

    #region Life cycle

    protected virtual void Awake()
    {
        MyTransform = transform;
    }

    /// <summary>
    /// Starts the element at full health. Subclasses call it once their data is loaded, because
    /// MaxHealth comes from that data.
    /// </summary>
    protected virtual void OnElementLoaded()
    {
        Health = MaxHealth;
        IsDead = false;
        IsLoaded = true;
        if (EnemyTownManager.Instance != null)
        {
            EnemyTownManager.Instance.OnElementLoaded(this);
        }
    }

    #endregion

    #region Damage and health

    /// <summary>
    /// Nothing is hit once the raid has finished: what was destroyed and stolen stays as the
    /// raid's end left it.
    /// </summary>
    public virtual void TakeDamage(int damage, IDamageProducer attacker)
    {
        if (IsDead || (EnemyTownManager.Instance != null && EnemyTownManager.Instance.IsRaidFinished))
        {
            return;
        }

        int receivedDamage = AdjustReceivedDamage(damage, attacker);
        if (receivedDamage <= 0)
        {
            return;
        }

        receivedDamage = Mathf.Min(receivedDamage, Health);
        Health -= receivedDamage;
        Logger.Log((attacker != null ? attacker.Name : "?") + " did " + receivedDamage + " damage to " + name + " (" + Health + "/" + MaxHealth + ")", DebugLogType.WeaponDamage);

        if (ReplayEventRecorder != null)
        {
            ReplayEventRecorder.RecordReceivedDamage(ID, receivedDamage);
        }

        OnDamageTaken(receivedDamage);

        if (Health <= 0)
        {
            OnDead();
        }
    }

    /// <summary>
    /// The damage this element really takes from a hit: the received damage multiplier applied and
    /// rounded.
    /// </summary>
    protected virtual int AdjustReceivedDamage(int damage, IDamageProducer attacker)
    {
        return Mathf.RoundToInt(damage * ReceivedDamageMultiplier);
    }

    public void AddReceivedDamageModifier(ReceivedDamageModifier modifier)
    {
        receivedDamageModifiers.Add(modifier);
    }

    public virtual void RecoverHealth(int amount)
    {
        if (IsDead || amount <= 0)
        {
            return;
        }

        int recovered = Mathf.Min(amount, MaxHealth - Health);
        Health += recovered;

        if (ReplayEventRecorder != null)
        {
            ReplayEventRecorder.RecordRecoverHealth(ID, recovered, false);
        }

        OnHealthRecovered();
    }

    /// <summary>
    /// Recovers a percentage of the maximum health: 5 on 300 recovers 15.
    /// </summary>
    public void RecoverHealthPct(int recoveredHealthPct)
    {
        RecoverHealth(Mathf.RoundToInt(MaxHealth * recoveredHealthPct / 100f));
    }

    protected virtual void OnDamageTaken(int damage)
    {
    }

    protected virtual void OnHealthRecovered()
    {
    }

    protected virtual void OnDead()
    {
        IsDead = true;
        Logger.Log(name + " is dead", DebugLogType.GAME_LOGIC);
        if (EnemyTownManager.Instance != null)
        {
            EnemyTownManager.Instance.OnElementDead(this);
        }
    }

    public virtual DataForReceivingAttack GetDataForReceivingAttack(IDamageProducer currentAttacker)
    {
        DataForReceivingAttack data = new DataForReceivingAttack();
        data.targetPositionForProjectiles = Position;
        data.impactType = ImpactType.Direct;
        return data;
    }

    #endregion

    /// <summary>
    /// Distance from a point to the surface of this element's collider, or to its position when it
    /// has none.
    /// </summary>
    public float GetDistanceToCollider(Vector3 point)
    {
        if (myCollider == null)
        {
            myCollider = GetComponentInChildren<Collider>();
        }
        if (myCollider == null)
        {
            return Vector3.Distance(point, Position);
        }
        return Vector3.Distance(point, myCollider.ClosestPointOnBounds(point));
    }
}

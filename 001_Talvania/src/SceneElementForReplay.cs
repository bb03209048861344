using UnityEngine;

/// <summary>
/// An element of a replayed raid: a building of the raided town, or a troop or dragon of the
/// attacker. Nothing it does comes from itself: its health and its actions change only as the
/// recorded events say, when the replay plays them.
/// </summary>
public abstract class SceneElementForReplay : MonoBehaviour, IAttackableElement
{
	[SerializeField]
	private float hudOffsetY = 5f;

	[SerializeField]
	private UIHealthBarType healthBarType;

	#region Properties

	public string ID { get; protected set; }

	public abstract ElementType ElementType { get; }

	public abstract Faction Faction { get; }

	public abstract int Subtype { get; }

	public abstract int MaxHealth { get; }

	public int Health { get; private set; }

	public bool IsDead { get; private set; }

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

	public UIHealthBarType HealthBarType
	{
		get { return healthBarType; }
	}

	/// <summary>
	/// Height of the HUD above the element's position.
	/// </summary>
	public float HudOffsetY
	{
		get { return hudOffsetY; }
	}

	public Vector3 Position
	{
		get { return transform.position; }
	}

	/// <summary>
	/// The HUD that follows the element, once the replayed town has made it.
	/// </summary>
	public HudSceneElement Hud { get; set; }

	#endregion

	#region Life cycle

	/// <summary>
	/// Starts the element at full health and joins it to the replayed town. Subclasses call it
	/// once their data is in, because MaxHealth comes from it.
	/// </summary>
	protected void OnElementLoaded()
	{
		Health = MaxHealth;
		IsDead = false;
		ReplayTownManager.Instance.OnElementLoaded(this);
	}

	#endregion

	#region Health

	/// <summary>
	/// A recorded hit: the element loses what it lost in the raid, and dies when nothing is left.
	/// </summary>
	public void ReceiveDamage(int damage)
	{
		if (IsDead || damage <= 0)
		{
			return;
		}

		Health = Mathf.Max(0, Health - damage);
		OnDamageTaken();
		if (Health == 0)
		{
			OnDead();
		}
	}

	/// <summary>
	/// A recorded heal, up to the maximum health.
	/// </summary>
	public void RecoverHealth(int recoveredHealth, bool isAutoHeal)
	{
		if (IsDead)
		{
			return;
		}

		Health = Mathf.Min(MaxHealth, Health + recoveredHealth);
	}

	protected virtual void OnDamageTaken()
	{
	}

	protected virtual void OnDead()
	{
		IsDead = true;
		ReplayTownManager.Instance.OnElementDead(this);
	}

	#endregion

	#region IAttackableElement

	/// <summary>
	/// In a replay the hits come from the recorded events alone, so a hit from a replayed defence
	/// changes nothing.
	/// </summary>
	public void TakeDamage(int damage, IDamageProducer attacker)
	{
	}

	public DataForReceivingAttack GetDataForReceivingAttack(IDamageProducer currentAttacker)
	{
		DataForReceivingAttack data = new DataForReceivingAttack();
		data.targetPositionForProjectiles = Position;
		data.impactType = ImpactType.Direct;
		return data;
	}

	#endregion

	#region Recorded actions

	// Each element plays the actions it had in the raid; the others leave it as it is.

	public virtual void AttackTarget(string targetId)
	{
	}

	public virtual void DisableBuilding(float duration)
	{
	}

	public virtual void MoveTroop(Vector3 destination, Vector3 targetPosition, bool canAttack)
	{
	}

	public virtual void MoveDragon(Vector3 destination, Vector3 targetPosition, MoveTroopType moveType)
	{
	}

	public virtual void FireBreath(Vector3 targetPosition, float duration)
	{
	}

	public virtual void ActiveDragonSkill(float duration)
	{
	}

	public virtual void ActivePaladinHealAbility(float duration)
	{
	}

	public virtual void ActiveDisableAbility(float duration)
	{
	}

	public virtual void ShowCriticalMessage()
	{
	}

	/// <summary>
	/// The element appears at the position it teleported to.
	/// </summary>
	public void Teleport(Vector3 position)
	{
		transform.position = position;
	}

	#endregion
}

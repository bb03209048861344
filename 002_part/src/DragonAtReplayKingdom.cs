using UnityEngine;

/// <summary>
/// A dragon of the attacker in a replayed raid. It comes in as it was deployed and flies, breathes
/// fire and casts its spell as the recorded events say.
/// </summary>
public class DragonAtReplayKingdom : SceneElementForReplay
{
	[SerializeField]
	private DragonMovementAtReplayHelper movement = new DragonMovementAtReplayHelper();
	[SerializeField]
	private ParticleSystem fireBreathParticles;

	private int maxHealth;
	private DragonSubtype dragonSubtype;
	private float fireBreathTimeLeft;

	#region Properties
	public override ElementType ElementType
	{
		get { return ElementType.Troop; }
	}

	/// <summary>
	/// The replayed town is the player's side, so the attacker is the enemy.
	/// </summary>
	public override Faction Faction
	{
		get { return Faction.Enemy; }
	}

	public override int Subtype
	{
		get { return (int)dragonSubtype; }
	}

	public override int MaxHealth
	{
		get { return maxHealth; }
	}

	public int Level { get; private set; }

	public DragonType CurrentType { get; private set; }

	public DragonFamily Family { get; private set; }

	/// <summary>
	/// Where the dragon is flying to, as its last recorded move said.
	/// </summary>
	public Vector3 DestinationPoint { get; private set; }
	#endregion

	#region Life cycle
	public void Initialize(ReplayEventForSpawnDragon spawnEvent)
	{
		ID = spawnEvent.ElementId;
		Level = spawnEvent.Level;
		dragonSubtype = (DragonSubtype)spawnEvent.SubTypeAsInt;
		CurrentType = (DragonType)spawnEvent.CurrentType;
		Family = (DragonFamily)spawnEvent.Family;
		maxHealth = spawnEvent.MaxHitPoints;
		transform.position = spawnEvent.Position;
		movement.Initialize(this);
		DestinationPoint = transform.position;
		OnElementLoaded();
	}

	private void Update()
	{
		movement.Update();
		if (fireBreathTimeLeft > 0f)
		{
			fireBreathTimeLeft -= Time.deltaTime;
			if (fireBreathTimeLeft <= 0f && fireBreathParticles != null)
			{
				fireBreathParticles.Stop();
			}
		}
	}

	protected override void OnDead()
	{
		base.OnDead();
		movement.OnDragonDeath();
	}
	#endregion

	#region Recorded actions
	public override void MoveDragon(Vector3 destination, Vector3 targetPosition, MoveTroopType moveType)
	{
		DestinationPoint = destination;
		movement.SetDestination(destination, moveType);
	}

	/// <summary>
	/// The fire is shown for as long as it was breathed.
	/// </summary>
	public override void FireBreath(Vector3 targetPosition, float duration)
	{
		fireBreathTimeLeft = duration;
		if (fireBreathParticles != null)
		{
			fireBreathParticles.transform.LookAt(targetPosition);
			fireBreathParticles.Play();
		}
	}

	/// <summary>
	/// The HUD shows the spell's icon for as long as the spell lasted.
	/// </summary>
	public override void ActiveDragonSkill(float duration)
	{
		HudSceneDragon hud = Hud as HudSceneDragon;
		if (hud != null)
		{
			hud.Show(duration, dragonSubtype);
		}
	}
	#endregion
}

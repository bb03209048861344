using UnityEngine;

/// <summary>
/// A ground troop of the attacker in a replayed raid. It comes in as it was deployed, with the
/// model and stats of its subtype at its level, walks as its recorded moves say and falls when the
/// recorded hits have taken its health.
/// </summary>
public class TroopAtReplayKingdom : SceneElementForReplay
{
	[SerializeField]
	private TroopAssetsInstance assetsInstance;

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
		get { return (int)assetsInstance.Subtype; }
	}

	public override int MaxHealth
	{
		get { return assetsInstance.GetDataForLevel(Level).HitPoints; }
	}

	public int Level { get; private set; }

	private string CurrentAnimName
	{
		get
		{
			if (IsDead)
			{
				return assetsInstance.DeathAnimName;
			}
			return assetsInstance.NavAgent.velocity.magnitude > 0.5f ? assetsInstance.WalkAnimName : assetsInstance.IdleAnimName;
		}
	}
	#endregion

	#region Life cycle
	private void Awake()
	{
		assetsInstance.InstantiateAssets(transform);
	}

	/// <summary>
	/// The model goes to the spawn point with the material of the troop's level and carries the
	/// troop along, as in the raid.
	/// </summary>
	public void Initialize(ReplayEventForSpawnTroop spawnEvent)
	{
		ID = spawnEvent.ElementId;
		Level = spawnEvent.Level;
		TroopMaterials materials = new TroopMaterials();
		assetsInstance.AddMaterialToCache(materials, Level);
		assetsInstance.Initialize(spawnEvent.Position, null, materials.GetMaterial(assetsInstance.Subtype));
		OnElementLoaded();
	}

	private void Update()
	{
		Animation animationComponent = assetsInstance.AnimationComponent;
		if (animationComponent != null && !animationComponent.IsPlaying(CurrentAnimName))
		{
			animationComponent.CrossFade(CurrentAnimName);
		}
	}

	protected override void OnDead()
	{
		base.OnDead();
		assetsInstance.NavAgent.Stop();
	}
	#endregion

	#region Recorded actions
	public override void MoveTroop(Vector3 destination, Vector3 targetPosition, bool canAttack)
	{
		assetsInstance.NavAgent.SetDestination(destination);
	}
	#endregion
}

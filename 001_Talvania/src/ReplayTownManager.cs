using System;
using System.Collections.Generic;
using UnityEngine;
using Talvania.Utils;
using Logger = Talvania.Utils.Logger;

/// <summary>
/// Manager of the replay of a raid. It loads the raided town as it was, then plays the recorded
/// events on its elements as the raid's time goes by: the attacker's units come in, move, hit and
/// are hit, buildings fall, resources are stolen, until the raid's end.
/// </summary>
public abstract class ReplayTownManager : TownManager
{
	#region Members
	/// <summary>
	/// Share of the buildings to destroy, walls left out, that wins the first star.
	/// </summary>
	[SerializeField]
	private int destructionPctForFirstStar = 50;

	private ReplayElementsInTown replayElements = new ReplayElementsInTown();
	private List<SceneElementForReplay> townElements = new List<SceneElementForReplay>();
	private List<SceneElementForReplay> buildingsToDestroy = new List<SceneElementForReplay>();
	private int destroyedBuildingsCount;
	private SceneElementForReplay mainBuilding;
	private RaidResources raidResources = new RaidResources();
	private ResourceContainerForRaid myTownResources;

	/// <summary>
	/// Called once, when the replayed raid is over.
	/// </summary>
	public event Action OnReplayEnd;
	#endregion

	#region Properties
	public static new ReplayTownManager Instance
	{
		get { return TownManager.Instance as ReplayTownManager; }
	}

	public ReplayState State { get; private set; }

	public ReplayPlayer PlayerForUI { get; private set; }

	public RaidResources RaidResources
	{
		get { return raidResources; }
	}

	/// <summary>
	/// One watching a replay brings nothing to the town.
	/// </summary>
	public override ResourceContainer MyTownResources
	{
		get { return myTownResources; }
	}

	protected override TownLoadingData TownLoadingData
	{
		get { return DataForReplay.townLoadingData; }
	}

	protected LoadingDataForReplay DataForReplay
	{
		get { return LevelLoader.Instance.DataForReplay; }
	}

	/// <summary>
	/// The raid's time limit, as its timer counted down.
	/// </summary>
	protected abstract float RaidTimeLimitInSeconds { get; }

	/// <summary>
	/// Share of the buildings to destroy, walls left out, destroyed so far, from 0 to 100.
	/// </summary>
	public int DestructionPercentage
	{
		get
		{
			if (buildingsToDestroy.Count == 0)
			{
				return 0;
			}
			return destroyedBuildingsCount * 100 / buildingsToDestroy.Count;
		}
	}

	/// <summary>
	/// As in the raid: one star for destroying the share for the first star, one for the main
	/// building and one for destroying everything.
	/// </summary>
	public int AwardedStars
	{
		get
		{
			int stars = 0;
			if (buildingsToDestroy.Count > 0 && DestructionPercentage >= destructionPctForFirstStar)
			{
				stars++;
			}
			if (mainBuilding != null && mainBuilding.IsDead)
			{
				stars++;
			}
			if (buildingsToDestroy.Count > 0 && destroyedBuildingsCount == buildingsToDestroy.Count)
			{
				stars++;
			}
			return stars;
		}
	}
	#endregion

	#region Unity Events
	protected override void Awake()
	{
		base.Awake();
		State = ReplayState.Loading;
		myTownResources = new ResourceContainerForRaid(this);
		PlayerForUI = new ReplayPlayer(DataForReplay.log, RaidTimeLimitInSeconds, PlayEvent);
	}

	protected override void Update()
	{
		base.Update();
		if (State == ReplayState.Running)
		{
			PlayerForUI.Advance(Time.deltaTime);
			if (PlayerForUI.IsFinished)
			{
				EndReplay();
			}
		}
	}
	#endregion

	#region Loading
	/// <summary>
	/// The replay starts as soon as the town is loaded.
	/// </summary>
	protected override void OnTownElementsInstantiated()
	{
		base.OnTownElementsInstantiated();
		Logger.Log("Replay town loaded with " + buildingsToDestroy.Count + " buildings to destroy and " + DataForReplay.log.Events.Count + " events", DebugLogType.Raid);
		State = ReplayState.Running;
	}
	#endregion

	#region Elements
	/// <summary>
	/// Called by every element of the replay once it is loaded: it gets its HUD, and a building
	/// counts for the destruction.
	/// </summary>
	public void OnElementLoaded(SceneElementForReplay element)
	{
		if (Locator.UIForReplayTown != null)
		{
			element.Hud = Locator.UIForReplayTown.CreateHud(element);
		}

		if (element.ElementType == ElementType.Troop)
		{
			return;
		}

		townElements.Add(element);
		if (CountsForDestruction(element))
		{
			buildingsToDestroy.Add(element);
		}
		if (IsMainBuilding(element))
		{
			mainBuilding = element;
		}
	}

	/// <summary>
	/// Called by every element of the replay when it dies.
	/// </summary>
	public void OnElementDead(SceneElementForReplay element)
	{
		if (buildingsToDestroy.Contains(element))
		{
			destroyedBuildingsCount++;
		}
		replayElements.RemovePlayerElement(element);
	}

	/// <summary>
	/// An attacker's unit or a building of the town, by its id; null when none has it.
	/// </summary>
	public SceneElementForReplay GetElementById(string id)
	{
		SceneElementForReplay element = replayElements.GetElement(id);
		if (element == null)
		{
			element = townElements.Find(e => e.ID == id);
		}
		return element;
	}

	/// <summary>
	/// A fallen wall leaves the town's walls, and its neighbours rebuild their connections.
	/// </summary>
	public void OnBlockingDestroy(BasicBuildingInfo blockingBuilding)
	{
		RemoveBlockingBuild(blockingBuilding);
	}

	/// <summary>
	/// The units of a town have no replay of their own: a game that shows them brings them in.
	/// </summary>
	public virtual SceneElementForReplay SpawnTroop(ReplayEventForSpawnTroop spawnEvent)
	{
		return null;
	}

	public virtual SceneElementForReplay SpawnDragon(ReplayEventForSpawnDragon spawnEvent)
	{
		return null;
	}

	protected virtual bool CountsForDestruction(SceneElementForReplay element)
	{
		return true;
	}

	protected virtual bool IsMainBuilding(SceneElementForReplay element)
	{
		return false;
	}
	#endregion

	#region Replay
	/// <summary>
	/// Plays an event on the element it happened to; an element it brings in joins the attacker's
	/// units.
	/// </summary>
	private void PlayEvent(ReplayEventBase replayEvent)
	{
		SceneElementForReplay newElement;
		replayEvent.PlayEvent(GetElementById(replayEvent.ElementId), out newElement);
		if (newElement != null)
		{
			replayElements.AddPlayerElement(newElement);
		}
	}

	private void EndReplay()
	{
		State = ReplayState.Finished;
		Logger.Log("Replay finished with " + AwardedStars + " stars and " + DestructionPercentage + "% destroyed", DebugLogType.Raid);
		OnReplayFinished();
		if (OnReplayEnd != null)
		{
			OnReplayEnd();
		}
	}

	protected virtual void OnReplayFinished()
	{
	}

	/// <summary>
	/// Back to the player's own town, through a new session.
	/// </summary>
	public void LoadMyKingdom()
	{
		LevelLoader.Instance.LoadStartSessionScene();
	}
	#endregion
}

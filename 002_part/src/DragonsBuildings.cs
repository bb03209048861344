/*
 * Implements this game's placeable town buildings: an egg-hatching dragon nest, a gnome chalet
 * that drives a builder gnome, a guild oracle, a mess hall, a troop-summoning portal and a wall.
 * Placing an egg in a nest starts an egg-hatch time gate and a local notification. The hatch then
 * plays either when the gate is skipped or when the nest is selected while no hatch gate is
 * running. Once the hatch effect ends, Hatch spawns the dragon, frees the nest and opens the
 * new-born window. Heater gizmos run a booster that speeds up the nest's gate, and the
 * notification delay is recomputed whenever the boost changes. The other buildings mostly add
 * contextual buttons, stat indicators for the info and upgrade screens, and transactions queued on
 * Locator.Transactions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region Nests

[System.Serializable]
public class PlaceableDragonNest : PlaceableBuildingBase, IBoostable
{
	#region Fields
	/// <summary>
	/// Localization key for the hatch notification; the egg type name is formatted into the text it
	/// returns.
	/// </summary>
	private const string HATCH_NOTIFICATION_KEY = "PUSH_NOTIFICATION_LOCAL_EGG_HATCH_COMPLETE";
	/// <summary>
	/// Top of the 0 to 100 percentage scale; the odds of saving an egg are this value minus a
	/// level's steal probability.
	/// </summary>
	public const int MAX_EGG_STOLEN_PROBABILITY = 100;
	
	[SerializeField] DragonHatcher dragonHatch;
	[SerializeField] BuildingSubtype subtype;
	[SerializeField] List<Heater> heaters;
	[SerializeField] HatchEffect hatchEffect;
	/// <summary>
	/// Tracks the heater boost's remaining time and calls OnBoostEnded when it runs out. It is
	/// created with the nest, so IsBoosting and BoostRemainingTime can be read before any heater is
	/// set.
	/// </summary>
	Booster booster = new Booster();
	/// <summary>
	/// Scene object that shows the egg. ShowEgg sets it, FreeNest destroys it, and it is null
	/// whenever no egg model is displayed.
	/// </summary>
	DragonEgg eggInstance;
	/// <summary>
	/// Handed to the hatcher when the dragon hatches; it is set from outside through SetTypeHatch
	/// and otherwise keeps its default value.
	/// </summary>
	HatchType hatchType;
	/// <summary>
	/// Egg data for the nest; both null and a None or Invalid type mean the nest is empty.
	/// </summary>
	EggContainer myEgg;

	/// <summary>
	/// Invoked once per hatch, after the nest has been freed and before the new-born window opens.
	/// </summary>
	public System.Action OnEndHatch;
	#endregion

	#region Properties
	public override int Subtype { get { return (int)subtype; } }
	DragonNestLoadingData LoadingData { get { return (DragonNestLoadingData)BasicInfo.LoadingData; } }
	/// <summary>
	/// A nest can take a new egg only when it is empty and no upgrade is running.
	/// </summary>
	public bool IsFree	
	{
		get { return (!HasAnEgg && !IsUpgradeActive); }
	}

	public EggContainer Egg
	{
		get { return myEgg; }
	}
	public DragonType EggType
	{
		get { return (myEgg != null) ? myEgg.type : DragonType.Invalid; }
	}
	public bool HasAnEgg
	{
		// Both None and Invalid count as empty, so a container that holds a None egg still reads
		// as having no egg.
		get { return (EggType != DragonType.Invalid) && (EggType != DragonType.None); }
	}
	public bool IsReadyToHatchAnEgg
	{
		// Any active time gate blocks this, not only the hatch gate.
		get { return HasAnEgg && !BasicInfo.TimeGate.IsActive; }
	}

	private DragonUIForMyKingdomBase UI
	{
		// The town UI cast to the dragon-specific type, which carries the egg-placed and new-born
		// callbacks.
		get { return Locator.UIForTown as DragonUIForMyKingdomBase; }
	}

	public override bool HasGizmo
	{
		// The gizmo stays shown while a heater boost runs, even when the base class would hide it.
		get { return IsBoosting || base.HasGizmo; }
	}
	public bool IsBoosting
	{
		get { return booster.IsActive; }
	}
	public int BoostRemainingTime
	{
		get { return booster.RemainingTime; }
	}
	private TimeGate BoostingTimeGate
	{
		// Null when the stored boost is inactive; this gate is what the booster is set up with.
		get { return LoadingData.boost.isActive ? LoadingData.boost.timeGate : null; }
	}
	public ResourceAmount BoostResourceCost
	{
		get { return null; }
	}
	public string BoostPopUpDescLocalizationKey
	{
		get { return null; }
	}
	public int BoostingSpeedMultiplier
	{
		// Speed factor of the active heater: 3 for the standard heater, 2 for the miniature one,
		// and 1 for anything else, which leaves the gate at normal speed.
		get 
		{
			if(LoadingData.activeGizmo == GizmoName.StandardEggHeater)
			{
				return 3;
			}
			else if(LoadingData.activeGizmo == GizmoName.MiniatureEggHeater)
			{
				return 2;
			}
			return 1; 
		}
	}

	/// <summary>
	/// Seconds until hatch with the boost applied, used as the notification delay. Let R be the
	/// remaining gate seconds, B the boost seconds and M the multiplier. If R &gt; B*M the result is
	/// R - B*(M-1): R=600, B=100, M=3 gives 400. Otherwise it is R/M with integer division: R=90,
	/// M=3 gives 30.
	/// </summary>
	private int TimeToCompleteHatching
	{
		get
		{
			// Fractional seconds are truncated before the phase arithmetic.
			int remainingTimeWithoutGizmo = (int)BasicInfo.TimeGate.RemainingTimeInSeconds;
			if(remainingTimeWithoutGizmo>BoostRemainingTime*BoostingSpeedMultiplier)//Boosted phase
			{
				return remainingTimeWithoutGizmo-BoostRemainingTime*(BoostingSpeedMultiplier-1);
			}
			//only normal phase
			return remainingTimeWithoutGizmo/BoostingSpeedMultiplier;
		}
	}

	private string HatchNotificationMessage
	{
		get
		{
			// The enum name itself, not a localized name, is put into the message.
			string eggType = EggType.ToString();
            string localizedCopy = UITools.GetLocalizedCopy(HATCH_NOTIFICATION_KEY);
            return UITools.GetFormattedText(localizedCopy, eggType);
		}
	}

	private int HatchNotificationId
	{
		// Computed from the same type and element id on every read, so adding and deleting the
		// notification use the same id for this nest.
		get { return LocalNotifications.Instance.GetElementNotificationId(LocalNotificationType.NEST_EGG, BasicInfo.ElementID); }
	}
	
	private bool IsHatchingTimeActive
	{
		// Checks the gate type as well, because the same gate can also be running with other
		// types.
		get { return BasicInfo.TimeGate.IsActive && BasicInfo.TimeGate.Type == TimeGateType.EGG_HATCH; }
	}
	#endregion
	
	#region Boost
	public void AttemptBoost()
	{}

	protected override void Update()
	{
		base.Update();

		// The booster and egg visibility are only handled after loading, because the booster is
		// set up and the egg restored in OnLoaded.
		if(IsLoaded)
		{
			booster.Update();
			if(eggInstance!=null)
			{
				CheckEggVisibility();
			}
		}
	}

	private void CheckEggVisibility()
	{
		// Hides the egg while the building is destroyed and shows it again once it is not, calling
		// SetActive only when the state actually changes.
		if(BasicBuildingInfo.IsDestroyed && eggInstance.gameObject.activeSelf)
		{
			eggInstance.gameObject.SetActive(false);
		}
		else if(!BasicBuildingInfo.IsDestroyed && !eggInstance.gameObject.activeSelf)
		{
			eggInstance.gameObject.SetActive(true);
		}
	}

	protected void ShowHeater()
	{
		// Enables each heater whose name matches the active gizmo, then speeds up the time gate by
		// the multiplier, for example 3 for the standard heater.
		foreach (Heater h in heaters) 
		{
			if(LoadingData.activeGizmo == h.name)
			{
				h.gameObject.gameObject.SetActive(true);
			}
		}
		BasicInfo.TimeGate.AccelerationTime = BoostingSpeedMultiplier;
	}
	
	protected void HideHeater()
	{
		// Disables every heater and puts the gate back to normal speed; this runs both when a
		// boost ends and when one is cancelled.
		foreach (Heater h in heaters) 
		{
			h.gameObject.gameObject.SetActive(false);
		}		
		BasicInfo.TimeGate.AccelerationTime = 1;
	}
	#endregion
	#region Overrides

	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		List<ContextualBarButtonData> buttons = new List<ContextualBarButtonData>();

		// While the hatch gate runs, a single hatch button replaces the base buttons; otherwise
		// the base set is used. In either case a boost button is appended while boosting.
		if(HasAnEgg && IsHatchingTimeActive)
		{
			buttons.Add(GetHatchContextualButon());
		}
		else
		{
			buttons = base.CreateContextualButtons();
		}

		if(IsBoosting)
		{
			buttons.Add(GetBoostContextualButton());
		}

		return buttons;
	}

	private ContextualBarButtonData GetHatchContextualButon()
	{
		int hatchButtonType = UIWrapper.Instance.GetEggHatchButtonType();
		ContextualBarButtonData contextualButton = UIWrapper.Instance.GetContextualBarButtonData(hatchButtonType);
		// The button shows what skipping the time gate currently costs.
		contextualButton.cost = BasicInfo.TimeGate.CurrentSkipCost;
		
		return contextualButton;
	}

	private ContextualBarButtonData GetBoostContextualButton()
	{
		return UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetBoostButtonType());
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		// The hatch button passes the nest to skip validation; in this class the hatch that
		// follows a skip runs from OnTimegateSkipped.
		if (buttonType == UIWrapper.Instance.GetEggHatchButtonType())
		{
			PreEditionOperationValidator.ValidateSkipTimegate(this);
		}
	}
	
	public void SetTypeHatch(HatchType type)
	{
		hatchType = type;
	}
	#endregion

	#region Selection
	public override void OnSelected()
	{
		// Selecting a nest with no hatch gate running starts the hatch if it holds an egg, which
		// is how a finished egg hatches. This happens before the base selection logic runs.
		if(!IsHatchingTimeActive)
		{
			StartHatchingDragon();
		}

		base.OnSelected();
	}

	protected override void OnTimegateSkipped(TimeGateType timegateType)
	{
		base.OnTimegateSkipped(timegateType);
		// Skipping the hatch gate hatches the egg at once and removes the notification that is no
		// longer needed.
		if(timegateType == TimeGateType.EGG_HATCH)
		{
			HatchEggNow();
			DeleteHatchNotification();
		}
	}

	private void HatchEggNow()
	{
		// Records the skip spend for tracking, starts the hatch effect and then clears this nest's
		// selection.
		TrackHatchEggResources();
		StartHatchingDragon();		
		MyTownManager.Instance.ClearSelected(this);
	}

	private void TrackHatchEggResources()
	{
		// Uses the skip cost last recorded by the gate as the amount that was spent.
		float timeSkipCost = (float)BasicBuildingInfo.TimeGate.LastUpdateSkipCost.amount;
		int skipCostResourceType = (int)BasicBuildingInfo.TimeGate.LastUpdateSkipCost.resourceType;
		ResourceType resourceType = (ResourceType)skipCostResourceType;
      
		TrackerForResources tracker = new TrackerForResources(Locator.TrackingAPI);
		tracker.EggHatch(resourceType.ToString(), EggType.ToString(), timeSkipCost);
	}
	
	private void TrackHatchEggTime()
	{
		TrackerForDragon tracker = new TrackerForDragon(Locator.TrackingAPI);
		float hatchTime = (float)BasicBuildingInfo.TimeGate.GetFinalElapsedTime();
		tracker.HatchEgg(EggType.ToString(), hatchTime);
	}
	
	public void StartHatchingDragon()
	{
		// Plays the hatch effect on the egg model with Hatch as its completion callback; when the
		// nest holds no egg, nothing happens.
		if (HasAnEgg)
		{	
			hatchEffect.Play(eggInstance, BasicInfo.audio, Hatch);
		}
	}
	
	private void Hatch()
	{
		// The order matters: time tracking and the hatcher setup both read EggType, and FreeNest
		// clears it, so they must run before FreeNest.
		TrackHatchEggTime();
		dragonHatch.SetUp(BasicInfo.ElementID, EggType);
		// The hatch result is kept before the nest is freed, so it can still be shown in the
		// new-born window afterwards.
		HatcherData data = dragonHatch.Hatch(hatchType);
		FreeNest();

		if(OnEndHatch != null)
		{
			OnEndHatch();
		}
			
		UI.ShowNewBornInfoWindow(data);
	}
	
	/// <summary>
	/// Destroys the egg model, clears the egg in the loading data and drops the egg reference,
	/// which leaves HasAnEgg false.
	/// </summary>
	public void FreeNest()
	{
		if(eggInstance)
		{
			GameObject.Destroy(eggInstance.gameObject);
			eggInstance = null;
		}
		LoadingData.free();
		myEgg = null;
	}
	#endregion
	
	#region Behaviour
	public override void OnLoaded(ElementLoadingData data)
	{
		// The egg and any scheduled boost are restored only after base loading has filled in the
		// loading data.
		base.OnLoaded(data);
		TryToPlaceAnEgg();
		SetupBooster();
	}

	private void SetupBooster()
	{
		// Only a positive scheduled time resumes a boost. Heater visibility is set in either case,
		// so a nest with no boost starts with its heaters off and the gate at speed 1.
		if(LoadingData.ScheduledBoostingTime>0)
		{
			booster.SetUp(BoostingTimeGate, LoadingData.ScheduledBoostingTime, BoostingSpeedMultiplier);
			booster.onEnded = OnBoostEnded;
		}
		SetupHeaterVisibility();
	}

	private void SetupHeaterVisibility()
	{
		if(IsBoosting)
		{
			ShowHeater();
		}
		else
		{
			HideHeater();
		}
	}

	protected override void OnTimeGateFinished(TimeGateType timeGateType)
	{
		base.OnTimeGateFinished(timeGateType);
		// When the hatch gate completes, the progress bar is hidden and the notification removed.
		if(timeGateType == TimeGateType.EGG_HATCH)
		{
			HideTimeProgressBar();
			DeleteHatchNotification();
		}
	}

	private void HideTimeProgressBar()
	{
		if(Hud != null)
		{
			Hud.TimeProgressBar.IsVisible = false;
		}
	}

	private void TryToPlaceAnEgg()
	{
		// Restores a saved egg without restarting its time gate, unlike PlaceEgg.
		if(LoadingData.ContainsAnEgg)
		{
			myEgg = LoadingData.Egg;
			ShowEgg();
		}
	}

	#endregion

	#region Edition
	private void UpdateHatchNotification()
	{
		// Uses the boost-adjusted delay from TimeToCompleteHatching; it is called again each time
		// the boost changes, so the delay stays in step.
		LocalNotifications.Instance.Add(HatchNotificationId, HatchNotificationMessage, TimeToCompleteHatching);
	}

	private void DeleteHatchNotification()
	{
		LocalNotifications.Instance.Delete(HatchNotificationId);
	}
	#endregion

	#region Place an egg

	bool CheckEggStolen(EggContainer eggStolen)
	{
		// Applies the same emptiness test as HasAnEgg to the incoming container, with null also
		// counting as no egg.
		return (eggStolen != null) && (eggStolen.type != DragonType.Invalid) && (eggStolen.type != DragonType.None);
	}

	public void TryToPlaceAnEggStolen(EggContainer eggStolen) 
	{
		// The egg is accepted only when no gate is running, the nest is empty and the egg is real;
		// otherwise the call is ignored. The transaction is queued before the egg is placed
		// locally.
		if(!BasicInfo.TimeGate.IsActive && !HasAnEgg && CheckEggStolen(eggStolen))
		{
			ReportEggStolenInNest(eggStolen, BasicBuildingInfo.ElementID);
			PlaceEgg(eggStolen);
		}
	}

	private void ReportEggStolenInNest(EggContainer egg, string nestId)
	{
		PlaceEggTransaction t = new PlaceEggTransaction(egg, nestId);
		Locator.Transactions.EnqueueTransaction(t);
	}

	public void PlaceEgg(EggContainer egg)
	{
		this.myEgg = egg;
		LoadingData.EggType = EggType;
		// The gate must start before UpdateHatchNotification, because the notification delay reads
		// the gate's remaining time.
		BasicInfo.LoadingData.timeGate.Start(TimeGateType.EGG_HATCH, DragonTypeUtils.GetHatchingTime(EggType));
		ShowEgg();
		UpdateHatchNotification();
	}
	
	private void ShowEgg()
	{
		eggInstance = DragonCommonLevelAssetManager.Instance.GetNewEggInstance(EggType);
		// When no instance is returned, parenting and OnEggPlaced are skipped, so the UI is not
		// told about the egg.
		if(eggInstance != null)
		{
			Transform t = eggInstance.transform;
			// Parenting the egg at the nest's origin makes it sit at the nest and follow it.
			t.parent = this.transform;
			t.localPosition = Vector3.zero;
			OnEggPlaced();
		}
	}

	private void OnEggPlaced()
	{
		OnTimeGateStarted();
		UI.OnEggPlaced(this);
	}
	#endregion

	#region StatIndicators
	public override List<StatUIData> GetRequiredStatIndicators(bool isForUpgradeScreen) 
	{
		List<StatUIData> stats = base.GetRequiredStatIndicators(isForUpgradeScreen);
		StatUIData nestStatUIData;
		// The upgrade screen gets current and next save odds, while the info screen gets only the
		// current odds.
		if(isForUpgradeScreen)
		{
			nestStatUIData = SaveEggProbabilityForUpgrade();
		}
		else 
		{
			nestStatUIData = SaveEggProbabilityForInfo();
		}
		
		stats.Add(nestStatUIData);
		return stats;
	}

	private StatUIData SaveEggProbabilityForUpgrade()
	{
		DragonNestLevelData thisLevelData = BasicBuildingInfo.LevelData as DragonNestLevelData;
		// The save odds are the complement of the steal chance: a steal probability of 30 gives 70
		// out of 100.
		int thisOdds = MAX_EGG_STOLEN_PROBABILITY - thisLevelData.EggStealProbability0to100;
		int nextOdds = GetNextSaveEggProbability0to100();
		int maximum = MAX_EGG_STOLEN_PROBABILITY;
		return new StatUIData(StatDescriptor.Type.SAVE_EGG_PROBABILITY, thisOdds, nextOdds, maximum);
	}

	private int GetNextSaveEggProbability0to100()
	{
		// At the top level there is no next level, so 0 is shown as the next value.
		if(NextLevelExists)
		{
			DragonNestLevelData nextLevelData = BasicBuildingInfo.NextLevelData as DragonNestLevelData;
			return MAX_EGG_STOLEN_PROBABILITY - nextLevelData.EggStealProbability0to100;
		}
		return 0;
	}
	
	private StatUIData SaveEggProbabilityForInfo()
	{
		DragonNestLevelData thisLevelData = BasicBuildingInfo.LevelData as DragonNestLevelData;
		int thisOdds = MAX_EGG_STOLEN_PROBABILITY - thisLevelData.EggStealProbability0to100;
		int maximum = MAX_EGG_STOLEN_PROBABILITY;
		return new StatUIData(StatDescriptor.Type.SAVE_EGG_PROBABILITY, thisOdds, maximum);
	}
	#endregion

	#region Heater
	public void SetHeater(GizmoData eggHeater)
	{
		// Starts the heater boost and plays its sound; if an egg is present, the notification is
		// refreshed for the new speed.
		StartHeater(eggHeater);
		PlayHeatherSound(eggHeater.name);
		if(HasAnEgg)
		{
			UpdateHatchNotification();
		}
	}

	private void StartHeater(GizmoData eggHeater)
	{
		// Only the two egg heaters are accepted; any other gizmo leaves the booster and the
		// loading data unchanged.
		if(eggHeater.name == GizmoName.MiniatureEggHeater || eggHeater.name == GizmoName.StandardEggHeater)
		{
			// Stored before the booster is set up, because BoostingSpeedMultiplier reads it.
			LoadingData.activeGizmo = eggHeater.name;
			booster.SetUp(BoostingTimeGate, eggHeater.duration, BoostingSpeedMultiplier);
			booster.onEnded = OnBoostEnded;
			booster.Start();
			ShowHeater();
		}
	}

	private void PlayHeatherSound(GizmoName heaterName)
	{
		// Plays the audio of each heater whose name matches; if none matches, nothing plays.
		foreach (Heater h in heaters) 
		{
			if(h.name == heaterName)
			{
				MainConfig.Instance.PlayAudioSource(h.gameObject.audio);	
			}
		}
	}
	
	public void CancelBoost()
	{
		// Turns the heaters off and stops the booster; if an egg is present, the notification
		// delay is then recomputed.
		HideHeater();
		booster.Stop();
		if(HasAnEgg)
		{
			UpdateHatchNotification();
		}
	}

	/// <summary>
	/// Called by the booster when its time runs out; it puts the gate back to normal speed and
	/// tells the town UI.
	/// </summary>
	private void OnBoostEnded()
	{
		HideHeater();
		Locator.UIForMyTown.OnBuildingBoostEnded(this);
	}

	#endregion Heater

}

#endregion

#region GnomeChalet

/// <summary>
/// Builder building that passes its employ, release and relocation calls on to its own gnome
/// instance, and has an effect object that switches between an available look and an unavailable
/// look.
/// </summary>
public class PlaceableGnomeChalet : PlaceableBuilderBuilding
{
	#region Fields
	[SerializeField] DragonGnome gnomePrefab;
	DragonGnome gnome;
	GnomeChaletAvailabilityEffect availabilityEffect;
	[SerializeField] BuildingSubtype subtype;
	#endregion

	#region Properties
	public override int Subtype { get { return (int)subtype; } }
	#endregion

	#region Behaviour
	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		// This cast assumes the building's basic info is the gnome chalet variant.
		GnomeChaletBasicInfo baseInfo = (GnomeChaletBasicInfo)BasicInfo;
		availabilityEffect = baseInfo.AvailabilityEffect;
		if(availabilityEffect != null)
		{
			// Starts in the available state without touching mesh batching.
			availabilityEffect.SetAvailableState(true, false);
		}
		else
		{
			Debug.LogWarning("GnomeChaletAvailabilityEffect component not found", this);
		}
		// A new gnome is spawned on each load and bound to this chalet.
		gnome = GameObject.Instantiate(gnomePrefab) as DragonGnome;
		gnome.Initialize(this);
	}

	public override void Employ(PlaceableElement elementToWorkOn, bool isLoadingTown)
	{
		base.Employ(elementToWorkOn, isLoadingTown);
		// The gnome object is activated before it is handed the job.
		gnome.gameObject.SetActive(true);
		gnome.Employ(elementToWorkOn, isLoadingTown);
	}

	public override void Release()
	{
		base.Release();
		gnome.Release();
	}

	public void SetVisualAvailability(bool isAvailable)
	{
		// Passing true rebuilds the mesh batch, because switching objects changes which meshes are
		// shown.
		availabilityEffect.SetAvailableState(isAvailable, true);
	}

	public override void OnRelocationStarted(PlaceableElement element)
	{
		// Relocation events reach the gnome only while its object is active in the hierarchy.
		if(gnome.gameObject.activeInHierarchy)
		{
			gnome.OnRelocationStarted(element);
		}
	}
	
	public override void OnRelocationEnded(PlaceableElement element)
	{
		if(gnome.gameObject.activeInHierarchy)
		{
			gnome.OnRelocationEnded(element);
		}
	}

	#endregion
}
#endregion

#region Attack buildings
public class PlaceableGuildOracle : PlaceableAttackBuilding
{
	#region Fields
	[SerializeField] BuildingSubtype subtype;
	#endregion
	
	#region Properties
	public override int Subtype { get { return (int)subtype; } }
	#endregion

	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		// The oracle button is always added; the gizmo button is added only when the player is in
		// a guild.
		List<ContextualBarButtonData> buttons = base.CreateContextualButtons();
		int oracleButtonType = UIWrapper.Instance.GetGuildOracleButtonType();
		ContextualBarButtonData oracleButon = UIWrapper.Instance.GetContextualBarButtonData(oracleButtonType);
		buttons.Add(oracleButon);

		if(DragonGlobalParams.Instance.IsInAGuild)
		{
			int gizmoButtonType = UIWrapper.Instance.GetGuizmosButtonType();
			ContextualBarButtonData gizmoButton = UIWrapper.Instance.GetContextualBarButtonData(gizmoButtonType);
			buttons.Add(gizmoButton);
		}

		return buttons;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		// Each button opens its panel through the town UI's service locator.
		if (buttonType == UIWrapper.Instance.GetGuildOracleButtonType())
		{
			Locator.UIForMyTown.ServiceLocator.GetService<UIGuildOracle>().IsVisible = true;
		}
		else if (buttonType == UIWrapper.Instance.GetGuizmosButtonType())
		{
			Locator.UIForMyTown.ServiceLocator.GetService<UIGizmos>().IsVisible = true;
		}
	}
}
#endregion

#region Troop containers

public class PlaceableMessHall : PlaceableTroopsContainer
{
	#region Fields
	[SerializeField] BuildingSubtype subtype;
	#endregion
	
	#region Properties
	public override int Subtype { get { return (int)subtype; } }

	#endregion
	#region StatIndicators
	public override List<StatUIData> GetRequiredStatIndicators(bool isForUpgradeScreen) 
	{
		List<StatUIData> stats = base.GetRequiredStatIndicators(isForUpgradeScreen);
		StatUIData absorberStatUIData;
		// The upgrade screen shows this hall's capacity at the current, next and highest level.
		// The info screen shows the occupied troop space against the containment capacity taken
		// from the town's troop containers.
		if(isForUpgradeScreen)
		{
			
			int thisCapacity = (BasicBuildingInfo.LevelData as TroopContainerLevelData).troopsCapacity;
			int nextCapacity = (BasicBuildingInfo.NextLevelData as TroopContainerLevelData).troopsCapacity;
			int maximum = (BasicBuildingInfo.HighestLevelData as TroopContainerLevelData).troopsCapacity;
			absorberStatUIData = new StatUIData(StatDescriptor.Type.TROOPS_CAPACITY, thisCapacity, nextCapacity, maximum);
		}
		else 
		{
			int thisCapacityOcuppied = MyTownManager.Instance.TroopContainers.GetOccuppiedCapacity();
			int nextCapacityOcuppied = MyTownManager.Instance.TroopContainers.GetContainmentCapacity();
			absorberStatUIData = new StatUIData(StatDescriptor.Type.TROOPS_CAPACITY, thisCapacityOcuppied, nextCapacityOcuppied);
		}
		
		stats.Add(absorberStatUIData);
		return stats;
	}
	#endregion
}
#endregion

#region SummoningPortal
/// <summary>
/// Troop producer whose boost, queue and transactions are backed by army loading data and by boost
/// settings looked up for its subtype.
/// </summary>
public class PlaceableSummoningPortal : PlaceableTroopsProducerBuilding 
{
	#region Fields
	[SerializeField] BuildingSubtype subtype;
	[SerializeField] ParticleSystem boostParticle;
	#endregion
	
	#region Properties
	public override int Subtype { get { return (int)subtype; } }
	ArmyBuildingLoadingData LoadingData { get { return (ArmyBuildingLoadingData)BasicInfo.LoadingData; } }
	/// <summary>
	/// The boost's duration, cost and multiplier all come from the global building data entry for
	/// this subtype.
	/// </summary>
	BoostableBuildingExtraData BoostableBuildingSubtypeData { get { return GlobalParams.Instance.BuildingsData.GetData(Subtype).boostableBuildingExtraData; } }
	protected override TimeGate BoostingTimeGate
	{
		get { return LoadingData.boost.isActive ? LoadingData.boost.timeGate : null; }
	}
	protected override int BoostDuration
	{
		get { return BoostableBuildingSubtypeData.boostDuration; }
	}
	protected override int BoostCost
	{
		get{ return BoostableBuildingSubtypeData.boostCost; }
	}
	protected override int BoostMultiplier
	{
		get { return BoostableBuildingSubtypeData.boostMultiplier; }
	}

	protected override List<TroopSummoningData> Queue
	{
		get { return LoadingData.TroopsSummoningQueue; }
	}
	#endregion

	#region Backend
	protected override void RefresLoadingData()
	{
		// Copies the producer's live queue into the loading data, casting each entry with as, so
		// any entry of another type would be stored as null.
		List<DragonTroopSummoningData> loadingTroopsSummoningQueue = new List<DragonTroopSummoningData>();
		foreach (TroopSummoningData trrop in producer.Queue.QueueData) 
		{
			loadingTroopsSummoningQueue.Add(trrop as DragonTroopSummoningData);
		}
		LoadingData.troopsSummoningQueue = loadingTroopsSummoningQueue;
	}
	#endregion
	
	#region Behaviour
	protected override void Update()
	{
		// The boost and progress-bar state are refreshed every frame, before the base update runs.
		if(IsLoaded)
		{
			ValidateBoost();
			ValidateProduction();
		}
		
		base.Update();
	}

	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		List<ContextualBarButtonData> buttons = base.CreateContextualButtons();
		
		// The boost and summon buttons are left out while an upgrade runs.
		if(!IsUpgradeActive)
		{
			int boostButtonType = UIWrapper.Instance.GetBoostButtonType();
			ContextualBarButtonData boostButon = UIWrapper.Instance.GetContextualBarButtonData(boostButtonType);
			buttons.Add(boostButon);

			int summonTroopButtonType = UIWrapper.Instance.GetSummonTroopsButtonType();
			ContextualBarButtonData summonTroopsButton = UIWrapper.Instance.GetContextualBarButtonData(summonTroopButtonType);
			buttons.Add(summonTroopsButton);
		}

		return buttons;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		if (buttonType == UIWrapper.Instance.GetSummonTroopsButtonType())
		{
			UITroopsMessage.Instance.IsVisible = true;
		}
		else if (buttonType == UIWrapper.Instance.GetBoostButtonType())
		{
			AttemptBoost();
		}
	}
	
	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		
		// Reparents the boost particles under the normal model so they follow it; a portal that is
		// already producing shows its progress bar at once.
		boostParticle.transform.parent = BasicInfo.NormalModel.transform;

		if(IsProducing)
		{
			ShowTimeProgressBar(true);
		}
	}
	#endregion
	
	#region Producer

	public override int GetTroopLevel(int subtype)
	{
		return MyTownManager.Instance.TroopInstanceDescriptions.GetLevel(subtype);
	}

	public override int GetProducerLevelRequired(int subtype)
	{
		// Scans the levels in list order and returns the first level that unlocks the given unit
		// subtype, or 0 if no level unlocks it.
		foreach (TroopsProducerLevelData data in BasicBuildingInfo.Data.statsPerLevel) 
		{
			if(((int)data.unlockedUnit) == subtype)
			{
				return data.Level;
			}
		}
		return 0;
	}
	
	public List<TroopSubtype> GetTroopsAvailables()
	{
		List<TroopSubtype> availables = new List<TroopSubtype>();

		// Collects the units unlocked at or below the current level, in level-data order.
		foreach (TroopsProducerLevelData data in BasicBuildingInfo.Data.statsPerLevel) 
		{
			if(data.Level <= BasicBuildingInfo.Level)
			{
				availables.Add(data.unlockedUnit);
			}
		}
		return availables;
	}

	void ValidateProduction()
	{
		// The progress bar follows IsProducing; while an upgrade runs, it is left as it is.
		if(!IsUpgradeActive)
		{
			if(IsProducing)
			{
				ShowTimeProgressBar(true);
			}
			else
			{
				ShowTimeProgressBar(false);
			}
		}
	}
	
	private void ShowTimeProgressBar(bool isShow)
	{
		if(Hud != null)
		{
			Hud.TimeProgressBar.IsVisible = isShow;
		}
	}
	#endregion
	#region Boost
	void ValidateBoost()
	{
		// The gate runs at the boost multiplier only while boosting and not upgrading; otherwise
		// it runs at speed 1 with the particles off.
		if(IsBoosting && !IsUpgradeActive)
		{
			BasicInfo.TimeGate.AccelerationTime = BoostMultiplier;
			ShowBoostParticles();
		}
		else
		{
			BasicInfo.TimeGate.AccelerationTime = 1;
			HideBoostParticles();
		}	
	}
	
	void ShowBoostParticles()
	{
		// Checking isPlaying keeps Play from restarting the particles every frame.
		if(!boostParticle.isPlaying)
		{
			boostParticle.Play();
		}
	}
	
	void HideBoostParticles()
	{
		if(boostParticle.isPlaying)
		{
			boostParticle.Stop();
		}
	}
	#endregion Boost

	#region Transaction
	protected override void OnQueueUpdated()
	{
		UpdateSummonMessage();
	}
	
	void UpdateSummonMessage()
	{
		if(UITroopsMessage.Instance.IsVisible)
		{
			UITroopsMessage.Instance.RefeshQueue();
		}
	}

	public float GetElapsedTimePercentage()
	{
		return BasicInfo.TimeGate.ElapsedTimeInSeconds / BasicInfo.TimeGate.Duration;
	}
	#endregion

	#region Stat indicator
	public override List<StatUIData> GetRequiredStatIndicators(bool isForUpgradeScreen) 
	{
		List<StatUIData> stats = base.GetRequiredStatIndicators(isForUpgradeScreen);
		StatUIData damageStatUIData;
		// The upgrade screen gets the current, next and highest on-demand space; the info screen
		// gets the queued troop count against the queue capacity.
		if(isForUpgradeScreen)
		{
			damageStatUIData = GetDamageStatUIForUpgrade();
		}
		else 
		{
			damageStatUIData = GetDamageStatUIForInfo();
		}
		
		stats.Add(damageStatUIData);
		return stats;
	}

	private StatUIData GetDamageStatUIForUpgrade()
	{
		int currentLevel = (BasicBuildingInfo.LevelData as TroopsProducerLevelData).Level;
		// Level data is read from a fixed building data entry, not from this building's own
		// subtype.
		BuildingData data = GlobalParams.Instance.BuildingsData.GetData(18);

		// Next is the current level plus one and highest is the entry at LevelCount, so level
		// numbers are treated as running up to LevelCount.
		TroopsProducerLevelData next = data.GetLevelData(currentLevel+1) as TroopsProducerLevelData; 
		TroopsProducerLevelData highest = data.GetLevelData(data.LevelCount) as TroopsProducerLevelData;

		// The current value comes from MaximumUnitQueueLength rather than from the current level's
		// data.
		int currentCapacity = MaximumUnitQueueLength;
		int nextCapacity = next.troopsCapacity;
		int maximum = highest.troopsCapacity;

		return new StatUIData(StatDescriptor.Type.ON_DEMAND_SPACE, currentCapacity, nextCapacity, maximum);
	}
	
	private StatUIData GetDamageStatUIForInfo()
	{
		int troops = QueuedTroopsCount;
		int maximum = MaximumUnitQueueLength;
		return new StatUIData(StatDescriptor.Type.ON_DEMAND_SPACE, troops, maximum);
	}
	#endregion

	#region Transactions
	protected override void ReportEnqueueTransaction(int subtype, bool boughtMissingResource)
	{
		// Each queue change is mirrored as a transaction queued on Locator.Transactions and keyed
		// by this building's element id.
		CreateTroopsTransaction t = new CreateTroopsTransaction(BasicBuildingInfo.ElementID,
		                                                                (TroopSubtype)subtype,
		                                                                boughtMissingResource);
		Locator.Transactions.EnqueueTransaction(t);
	}
	
	protected override void ReportCancelTransaction(int subtype)
	{
		CancelTroopsTransaction t = new CancelTroopsTransaction(BasicBuildingInfo.ElementID,
		                                                                (TroopSubtype)subtype);
		Locator.Transactions.EnqueueTransaction(t);
	}
	
	protected override void ReportSkipTrainingTransaction()
	{
		DragonSkipTrainingTransaction t = new DragonSkipTrainingTransaction(BasicBuildingInfo.ElementID);
		Locator.Transactions.EnqueueTransaction(t);
	}
	#endregion
}
#endregion

#region Wall

/// <summary>
/// Blocking building whose only addition is a serialized subtype.
/// </summary>
public class PlaceableWall : PlaceableBlockingBuilding
{
	[SerializeField] BuildingSubtype subtype;
	public override int Subtype { get { return (int)subtype; } }
}

#endregion

/*
 * Models one dragon slot in the attack bar and ties it to the live dragon once the kingdom manager
 * creates a dragon with the same subtype and id. Its State is computed from that link and from
 * loading data, and State decides whether a press is ignored, selects the dragon or asks to ride
 * it.
 */
using System;
using UnityEngine;

public class HudDragonUnit : HudAttackUnit
{
	public enum PlacementState
	{
		Empty,
		Normal,
		ReadyToBeRidden,
		Unavailable,
		Healing
	}
	
	public const float MIN_HEALTH_PCT = 0f;

	IDragonAtEnemyKingdomForUI dragon;
	bool wasInHealing = false;

	#region Public Properties

	public float HealthValue
	{
		get{return dragon != null ? dragon.HealthRatio : MIN_HEALTH_PCT;}
	}

	public DragonSubtype Type {get; private set;}

	public string Id { get; private set; }


	/// <summary>
	/// Checks run in priority order. An invalid subtype is Empty even if healing, and a linked
	/// dragon with HealthRatio 0 is Unavailable. wasInHealing is set only in the constructor.
	/// </summary>
	public PlacementState State
	{
		get
		{
			if (Type == DragonSubtype.Invalid)	return PlacementState.Empty;
			if (wasInHealing)					return PlacementState.Healing;
			if (dragon == null)					return PlacementState.Normal;
			if (dragon.HealthRatio > 0)			return PlacementState.ReadyToBeRidden;

			return PlacementState.Unavailable;
		}
	}

	#endregion

	public HudDragonUnit(IEnemyKingdomManagerForUI kingdomManager, SpawnableUnitInfo spawneableInfo) : 
		base(kingdomManager, spawneableInfo)
	{
		kingdomManager.DragonCreated += OnDragonCreated;

		Type = (DragonSubtype)(spawneableInfo != null ? spawneableInfo.Subtype : (int)DragonSubtype.Invalid);

		DragonAtEnemyKingdomLoadingData data = spawneableInfo != null ? spawneableInfo.LoadingData as DragonAtEnemyKingdomLoadingData : null;

		if (spawneableInfo != null && data != null)
		{
			Id = data.Id;
			wasInHealing = data.wasInHealing;
		}
		else
		{
			Id = String.Empty;
		}

	}

	/// <summary>
	/// On a match, the dragon is linked and also made the UI's selected dragon.
	/// </summary>
	void OnDragonCreated(IDragonAtEnemyKingdomForUI dragon)
	{

        if (dragon.DragonSubtype == Type && dragon.ID == Id)
        {
            this.dragon = dragon;
            kingdomManager.SelectedDragonForUI = dragon;
        }
	}

	/// <summary>
	/// Pressing a dragon that is ready and already selected tries manual mode, so the first press
	/// selects and the second press rides. In Normal state the selection is set to the
	/// still-unlinked dragon.
	/// </summary>
	public override void Press ()
	{
		if (this.State == PlacementState.Empty || State == PlacementState.Healing || State == PlacementState.Unavailable) return;

		base.Press ();

		if (State == PlacementState.ReadyToBeRidden && kingdomManager.SelectedDragonForUI == dragon)
		{
			kingdomManager.TryEnterDragonManualMode();
		}
		else
		{
			kingdomManager.SelectedDragonForUI = dragon;	
		}
	}
}

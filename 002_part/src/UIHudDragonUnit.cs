/*
 * Dragon slot view that redraws level, background, stars, portrait and health bar from its
 * HudDragonUnit, and shows the container matching the unit's placement state. Update polls the
 * health value and redraws everything when it changes. The extra ride button forwards presses like
 * the main button and is visible only while the slot is selected. The health bar lives in a
 * separate container that is placed once the scroll list has positioned the item.
 */
using System;
using UnityEngine;

public class UIHudDragonUnit : UIHudAttackUnit
{
	#region To Initialize
	[SerializeField] UIProgressBar healthBarPrefab;
	[SerializeField] UILabel[] levelLabels;
	[SerializeField] UIDragonPortrait[] portraits;
	[SerializeField] UIDragonBgSmall[] bgs;
	[SerializeField] UIDragonTypeStars[] typeStars;
	[SerializeField] Vector3 healthBarOffset;
	
	[SerializeField] UIButtonBase readyToRideButton;

	#endregion

	#region Private
	ProgressBarContainerForScrollList healthBarContainer;
	float prevHealthValue = float.MinValue;
	#endregion
	#region Public Properties

	public Action<DragonSubtype, DragonFamily> SetUpDelegate{get;set;}

	HudDragonUnit ParentDragonUnit
	{
		get {return (HudDragonUnit)ParentUnit;}
	}

	/// <summary>
	/// The base setter already redraws the controls, and the delegate then receives the subtype and
	/// family from the dragon loading data.
	/// </summary>
	public override HudAttackUnit ParentUnit
	{
		get {return base.ParentUnit;}
		set {
				base.ParentUnit = value;
				if (value != null)
				{
					if (SetUpDelegate != null)
					{
						SpawnableUnitInfo spawneableInfo = ParentUnit.SpawneableInfo;
						DragonAtEnemyKingdomLoadingData dragonSpawnableData = (DragonAtEnemyKingdomLoadingData)spawneableInfo.LoadingData;
						if (dragonSpawnableData != null)
						{
							SetUpDelegate(dragonSpawnableData.subtype, dragonSpawnableData.family);
						}
					}
				}
			}
	}
	#endregion

	/// <summary>
	/// The container must exist before base.Awake, and it is hidden until the dragon is ready to
	/// ride.
	/// </summary>
	protected override void Awake()
	{
		healthBarContainer = new ProgressBarContainerForScrollList(healthBarPrefab);
		base.Awake(); 
		healthBarContainer.AssertProgressBar();
		healthBarContainer.IsVisible = false;

		readyToRideButton.Pressed += OnReadyToRideButtonPressed;
	}

	void OnDestroy()
	{
		readyToRideButton.Pressed -= OnReadyToRideButtonPressed;
	}

	void OnReadyToRideButtonPressed (IPressable obj)
	{
		OnPressed(obj);
	}

	#region MonoBehaviour ---------------------------------------------------------------------
	/// <summary>
	/// prevHealthValue starts at float.MinValue, so the first frame with a parent always redraws.
	/// After that, redraws happen only on health changes.
	/// </summary>
	void Update()
	{
		if (ParentUnit == null) return;

		if (prevHealthValue != ParentDragonUnit.HealthValue)
		{
			UpdateControls();
		}

		prevHealthValue = ParentDragonUnit.HealthValue;
	}
	#endregion

	#region Public Methods ---------------------------------------------------------------------

	public override void UpdateControls()
	{
		UpdateContainerVisibility();
		UpdateLevel();
		UpdateBg();
		UpdateStars();
		UpdatePortrait ();
		UpdateHealthValue ();
	}

	/// <summary>
	/// Subtype -1 marks an empty slot with no dragon data, so portrait, background and stars are
	/// skipped for it.
	/// </summary>
	void UpdatePortrait()
	{
		if (portraits != null && ParentUnit.SpawneableInfo.Subtype != -1)
		{
			DragonAtEnemyKingdomLoadingData data = (DragonAtEnemyKingdomLoadingData)ParentUnit.SpawneableInfo.LoadingData;
			foreach (UIDragonPortrait portraitElem in portraits)
			{
				portraitElem.Setup (data.subtype, data.family);
			}
		}
	}
	
	void UpdateBg()
	{
		if (bgs != null && ParentUnit.SpawneableInfo.Subtype != -1)
		{
			DragonAtEnemyKingdomLoadingData data = (DragonAtEnemyKingdomLoadingData)ParentUnit.SpawneableInfo.LoadingData;
			foreach (UIDragonBgSmall bg in bgs)
			{
			    bg.Setup((int)data.family);
			}
		}
	}
	
	void UpdateStars()
	{
		if (typeStars != null && ParentUnit.SpawneableInfo.Subtype != -1)
		{
			DragonAtEnemyKingdomLoadingData data = (DragonAtEnemyKingdomLoadingData)ParentUnit.SpawneableInfo.LoadingData;
			foreach (UIDragonTypeStars star in typeStars)
			{
				star.Setup(data.currentType);
			}
		}
	}
	
	void UpdateLevel()
	{
		ITroopAtEnemyKingdomLoadingData data = ParentDragonUnit.SpawneableInfo.LoadingData;
		if (levelLabels != null && data != null)
		{
			foreach (UILabel lbl in levelLabels)
			{
				lbl.Text = data.Level.ToString();
			}
		}
	}

	/// <summary>
	/// The container index is the PlacementState ordinal: Empty 0, Normal 1, ReadyToBeRidden 2,
	/// Unavailable 3, Healing 4. A Healing dragon with only four containers therefore shows none.
	/// </summary>
	void UpdateContainerVisibility()
	{
		if (containers != null)
		{
			int containersIdx = (int)ParentDragonUnit.State;
			for (int i = 0; i < containers.Length; i++)
			{
				ShowContainer(i, i == containersIdx);
			}
		}
	}
	#endregion

	/// <summary>
	/// The ride button shows only on the selected slot.
	/// </summary>
	public override void ShowSelectedIndicator (bool show)
	{
		readyToRideButton.gameObject.SetActive(show);
		base.ShowSelectedIndicator (show);
	}

  
	#region Override Methods ---------------------------------------------------------------------
	/// <summary>
	/// The bar shows only in ReadyToBeRidden, which requires a positive health ratio.
	/// </summary>
	void UpdateHealthValue ()
	{
		if (ParentDragonUnit.State != HudDragonUnit.PlacementState.ReadyToBeRidden)
		{
			healthBarContainer.IsVisible = false;
		}
		else if (ParentDragonUnit.HealthValue >= 0f)
		{
			healthBarContainer.IsVisible = true;
			healthBarContainer.Value = ParentDragonUnit.HealthValue;
		}
	}
	#endregion

	/// <summary>
	/// Attaches the health bar at this transform plus healthBarOffset.
	/// </summary>
	public override void OnUnitAddedToList ()
	{
		healthBarContainer.OnSetupComplete(transform, healthBarOffset);
	}
}

/*
 * Shows one queued troop with its amount and portrait, plus a cancel control that cancels
 * production of that subtype at the selected portal. Cancel presses arrive through both the
 * button's Pressed event and InputUtils. Both are wired in Awake and unwired in OnDestroy. While
 * active, UpdateValues polls the portal every half second into a bar and label lent by the caller.
 */
using System;
using System.Collections;
using UnityEngine;

public class SummonItemQueueTrainingTroop : UIListItemContainer
{
	/// <summary>
	/// Localization key for the label text shown while portal production is disabled.
	/// </summary>
	[SerializeField] string keyQueueHoldOn;
	[SerializeField] SpriteText QuantityUnitLabel;
	[SerializeField] UIButtonBase button;
	[SerializeField] UIButtonBase cancelButton;
	[SerializeField] UIPortrait portrait;
	
	InputUtils inputUtils = new InputUtils();
	bool IsActive = false;
	/// <summary>
	/// Lent by StartTimeGate and not owned here; set back to null on deactivation.
	/// </summary>
	UIProgressBar timeBar;
	UILabel	timeLabel;

	#region Properties
	
	public DragonTroopSummoningData TroopData { get; private set; }
	
	#endregion
	
	PlaceableSummoningPortal SummoningPortal
    {
        get
		{ 
			return (MyKingdomManagerBase.Instance.SelectedBuilding as PlaceableSummoningPortal); 
		}
	}
		
	#region Unity Engine
	
	protected override void Awake()
	{
		base.Awake();
		inputUtils.PressDelegate += OnCancelButtonPressed;
		cancelButton.Pressed +=	OnCancelButtonPressed;
	}
	
	#endregion
	
	#region Methods
		
	public void SetUp(DragonTroopSummoningData troopData)
	{
		this.TroopData = troopData;
		RefreshQuantityLabel();		
        if(portrait)
            portrait.Setup(TroopData.Subtype);
	}
	
	void RefreshQuantityLabel()
	{
		QuantityUnitLabel.Text = "x" + TroopData.Amount;
	}

	/// <summary>
	/// IsInvoking stops a second InvokeRepeating, so activating again keeps the first bar and
	/// label; InputUtils is set up again on every call.
	/// </summary>
	public void StartTimeGate(bool isActive, UIProgressBar barProgress, UILabel labelProgress)
	{
		IsActive = isActive;
		inputUtils.SetUp(cancelButton, 0.2f, 1.0f);
		
		if (isActive && !IsInvoking())
		{
			timeBar = barProgress;
			timeLabel = labelProgress;

			InvokeRepeating(Helpers.NameOf(new Action(UpdateValues)), 0.0f , 0.5f);	
		}
		else if (!isActive)
		{
			timeBar = null;
			timeLabel = null;

			CancelInvoke(Helpers.NameOf(new Action(UpdateValues)));
		}
	}
	
	void UpdateValues()
	{
		// Once the troops message is hidden, progress updates stop while the repeat keeps running.
		if (!UITroopsMessage.Instance.IsVisible)
		{
			IsActive = false;
		}
		
		if (SummoningPortal != null)
		{
			if(!SummoningPortal.IsProductionEnabled)
			{
				timeBar.gameObject.SetActive(false);
				timeLabel.gameObject.SetActive(true);

				timeLabel.Text = UITools.GetLocalizedCopy(keyQueueHoldOn);

                // Polling ends here, so progress resumes only when StartTimeGate(true) is called
                // again.
                CancelInvoke(Helpers.NameOf(new Action(UpdateValues)));
			}
			else if (IsActive)
			{
				timeBar.gameObject.SetActive(true);
				timeLabel.gameObject.SetActive(true);
				RefreshQuantityLabel();

				UpdateControls();
			}
		}
	}

	private void UpdateControls()
	{
		if (TroopData != null && timeBar != null && timeLabel!= null)
		{            
			// The bar shows elapsed percentage, while the label shows remaining seconds truncated
			// to an int.
			timeBar.Value = SummoningPortal.GetElapsedTimePercentage();
			
			int elapsedseconds = (int)SummoningPortal.BasicInfo.TimeGate.RemainingTimeInSeconds;
			timeLabel.Text = UITools.SecondsToLocalizedStringForTimeProgress((int)elapsedseconds, true);
		}
	}
	
	private void OnCancelButtonPressed()
	{
		OnCancelButtonPressed(null);
	}
	
	private void OnCancelButtonPressed (IPressable obj)
	{
		if(TroopData.Amount >= 0 && this.gameObject.activeSelf)
        {
			StartCoroutine(CancelTroopProduction());
        }
    }

	/// <summary>
	/// The current level is passed along with the subtype; the half-second wait comes after the
	/// cancel.
	/// </summary>
	IEnumerator CancelTroopProduction ()
	{
		int troopCurrentLevel = SummoningPortal.GetTroopLevel(TroopData.Subtype);
		SummoningPortal.CancelTroopProduction(TroopData.Subtype, troopCurrentLevel);
		yield return new WaitForSeconds (0.5f);
	}

	public override void OnDestroy()
	{
		inputUtils.PressDelegate -= OnCancelButtonPressed;
		cancelButton.Pressed -= OnCancelButtonPressed;
		
		timeBar = null;
		timeLabel = null;
		
		CancelInvoke(Helpers.NameOf(new Action(UpdateValues)));
	
		base.OnDestroy();
	}
	#endregion
}

/*
 * Turns on a tutorial highlight for one dragon button in the HUD bar. It waits for the bound unit
 * to report the configured subtype and family, initializes once, and can pass presses on to the
 * tutorial.
 */
using UnityEngine;

public class UITutorialHighLightForDragonButtonBar : UITutorialHighLight
{
	#region SerializeFields		
	[SerializeField]
	private UIHudDragonUnit hudDragonUnit;
	[SerializeField]
	private DragonSubtype dragonSubtype;
	[SerializeField]
	private DragonFamily dragonFamily;
	[SerializeField]
	private bool blockPress;
	[SerializeField]
	private bool callOnButtonPress;
    #endregion SerializeFields
	
	public override Vector3 MyPosition
	{
		get
		{
			return this.transform.position;
		}
		set
		{
			this.transform.position = value;
		}
	}

	#region Methods
	private void Awake()
	{
		hudDragonUnit.SetUpDelegate += this.OnSetUp;
	}
	
	/// <summary>
	/// The handler is removed before initializing, so later setups of the same unit cannot
	/// initialize it again. Setups that do not match keep the subscription in place.
	/// </summary>
	private void OnSetUp(DragonSubtype subtype, DragonFamily family)
	{
		if (subtype == this.dragonSubtype && family == this.dragonFamily)
		{
			hudDragonUnit.SetUpDelegate -= this.OnSetUp; 
			this.Initialize();
		}
	}

	protected override void OnButtonFakePressed (IPressable preseable)
	{
		if(!blockPress)
		{
			base.OnButtonFakePressed(preseable);
		}
		// Runs even when blockPress stops the base fake press, so the tutorial can still be
		// notified.
		CheckPressed();
	}

	protected override void OnButtonPressed (IPressable preseable)
	{
		base.OnButtonPressed(preseable);
		CheckPressed();
	}
	
	private void CheckPressed()
	{
		if(callOnButtonPress)
		{
			Locator.Instance.Tutorial.OnButtonPress();
		}
	}
	#endregion Methods
}

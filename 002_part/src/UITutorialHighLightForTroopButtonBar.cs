/*
 * Highlights a troop button in the HUD bar once its unit is set up with the configured subtype and
 * still has units available.
 */
using UnityEngine;

public class UITutorialHighLightForTroopButtonBar : UITutorialHighLight
{
	#region SerializeFields		
	[SerializeField]
	private UIHudTroopUnit hudTroopUnit;
	[SerializeField]
	private TroopSubtype troopSubtype;
	[SerializeField]
	private bool blockPress;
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
		hudTroopUnit.SetUpDelegate += this.OnSetUp;
	}
	
	/// <summary>
	/// A matching setup with zero available units keeps the subscription, so a later setup that has
	/// units left can still initialize.
	/// </summary>
	private void OnSetUp(TroopSubtype subtype)
	{
		if(subtype == this.troopSubtype && hudTroopUnit.ParentUnit.SpawneableInfo.AvailableUnitCount > 0)
		{
			hudTroopUnit.SetUpDelegate -= this.OnSetUp; 
			this.Initialize();
		}
	}

	protected override void OnButtonFakePressed (IPressable preseable)
	{
		if(!blockPress)
		{
			base.OnButtonFakePressed(preseable);
			Locator.Instance.Tutorial.OnButtonPress();
		}
	}
	#endregion Methods
}

/*
 * Highlights a breeding list entry based on which dragon the bound item is set to. It stays
 * subscribed until the component is destroyed.
 */
using UnityEngine;

public class UITutorialHighLightForSelectDragonToBreed : UITutorialHighLight
{
	#region SerializeFields		
	[SerializeField]
	private UIDragonInfoListItem hudDragonUnit;
	[SerializeField]
	private DragonSubtype dragonSubtype;
	[SerializeField]
	private DragonFamily dragonFamily;
	[SerializeField]
	private bool isForFirstDragon;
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
		hudDragonUnit.Seted += this.OnSetUp;
	}

	protected override void OnDestroy ()
	{
		hudDragonUnit.Seted -= this.OnSetUp;
	}
	
	/// <summary>
	/// isForFirstDragon chooses the rule. When true, a matching subtype and family initializes.
	/// When false, any other dragon initializes and the configured pair does not. Each qualifying
	/// setup initializes again.
	/// </summary>
	private void OnSetUp(DragonSubtype subtype, DragonFamily family)
	{
		if(isForFirstDragon && IsTheSameDragon(subtype, family))
		{
			this.Initialize();
		}
		else if (!isForFirstDragon && !IsTheSameDragon(subtype, family))
		{
			this.Initialize();
		}
	}

	private bool IsTheSameDragon(DragonSubtype subtype, DragonFamily family)
	{
		return subtype == this.dragonSubtype && family == this.dragonFamily;
	}

	protected override void OnButtonFakePressed (IPressable preseable)
	{
		if(!blockPress)
		{
			base.OnButtonFakePressed(preseable);
		}
	}
	#endregion Methods
}

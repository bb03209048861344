/*
 * Troop slot view that shows the available-unit count and switches between empty-slot, has-units
 * and depleted containers. Update polls the count each frame and redraws the label when it
 * changes, while full redraws happen through UpdateControls when the parent unit is assigned.
 */
using System;
using UnityEngine;

public class UIHudTroopUnit : UIHudAttackUnit
{
	#region To Initialize from Inspector
	[SerializeField] UILabel availableUnitsLabel;

	[SerializeField] UIPortrait[] portrait;

	[SerializeField] UILabel[] levelLabels;

	#endregion

	#region  Private POroperties
	int prevAvailableUnitsCount;

	#endregion

	#region Public Properties 

	public Action<TroopSubtype> SetUpDelegate{get;set;}

	int AvailableUnitsCount
	{
		get { return ParentUnit.SpawneableInfo.AvailableUnitCount; }
	}

	bool IsSubtypeInvalid
	{
		get{return ParentUnit.SpawneableInfo.Subtype == -1;}
	}

	bool HasUnits
	{
		get { return AvailableUnitsCount > 0;}
	}
	#endregion
	#region MonoBehaviour

	/// <summary>
	/// The counter starts at 0, so a unit that starts with 0 gets its first draw only from
	/// UpdateControls. Containers switch here only once units run out.
	/// </summary>
	void Update()
	{
		if (prevAvailableUnitsCount != AvailableUnitsCount)
		{
			UpdateAvailableUnits();
			if (!HasUnits) UpdateContainersVisibility();
		}

		prevAvailableUnitsCount = AvailableUnitsCount;

	}
	#endregion

	#region Public Methods

	/// <summary>
	/// The delegate receives the troop subtype after the other parts are redrawn.
	/// </summary>
	public override void UpdateControls ()
	{
		UpdateContainersVisibility();
		UpdateAvailableUnits();
		UpdateLevel ();
        UpdatePortrait();

	    if (SetUpDelegate != null)
	    {
	        SetUpDelegate((TroopSubtype)ParentUnit.SpawneableInfo.Subtype);
	    }
	}

	void UpdatePortrait()
	{
        if (portrait != null && portrait.Length > 0)
        {
			foreach (UIPortrait elem in portrait)
			{
				elem.Setup(ParentUnit.SpawneableInfo.Subtype);
			}
        }
	}
	#endregion

	#region Helpers ---------------------------------------------------------------------

	/// <summary>
	/// Index 0 is the invalid slot, 1 has units and 2 is depleted; with only two containers the
	/// depleted state shows neither.
	/// </summary>
	void UpdateContainersVisibility ()
	{
		if (containers != null && containers.Length > 1)
		{
			bool subtypeIsInvalid = IsSubtypeInvalid;
			ShowContainer(0, subtypeIsInvalid);
			ShowContainer(1, !subtypeIsInvalid && HasUnits);
			ShowContainer(2, !HasUnits && !subtypeIsInvalid);
		}
	}

	void UpdateAvailableUnits ()
	{
		if (availableUnitsLabel)
		{
			// Hidden for an invalid slot or a zero count, but the text is still updated.
			availableUnitsLabel.Hide(IsSubtypeInvalid || !(AvailableUnitsCount > 0));
			availableUnitsLabel.Text = "x" + AvailableUnitsCount;
		}
	}

	void UpdateLevel()
	{
		ITroopAtEnemyKingdomLoadingData data = ParentUnit.SpawneableInfo.LoadingData;
		if (levelLabels != null && data != null)
		{
			foreach (UILabel lbl in levelLabels)
			{
				lbl.Text = data.Level.ToString();
			}
		}
	}
	#endregion

	public override void OnUnitAddedToList ()	{}

}

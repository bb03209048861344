/*
 * Defensive building that shows a range indicator while selected and turns its rotatable section
 * with a guard-mode animation. The indicator belongs to the kingdom manager and is reused by every
 * instance of this class. It is set up and shown on selection, moved while the selected building
 * is being moved, and hidden on deselection.
 */
using UnityEngine;

public class PlaceableDefensiveBuilding : PlaceableBuildingBase
{
	[SerializeField]
	BuildingSubtype subtype;
	[SerializeField]
	DefensiveBuildingGuardModeAnim guardModeAnim;

	public override int Subtype { get { return (int)subtype; } }

	protected BasicDefensiveBuildingInfo BasicDefensiveBuildingInfo { get { return BasicInfo as BasicDefensiveBuildingInfo; } }

	UIDefenseRadius RadiusIndicatorInstance { 
		get { return MyKingdomManagerBase.Instance.RadiusDefense; } 
	}

	public override void OnLoaded (ElementLoadingData data) {
		base.OnLoaded(data);
	}
    
    protected override void Update()
    {
        base.Update();

		if (IsSelected && IsMoving)
		{
			RadiusIndicatorInstance.Move(transform.localPosition);
		}

        // Buildings without a rotatable section skip the guard animation.
        if (BasicDefensiveBuildingInfo.RotableSectionTransform != null)
        {
            guardModeAnim.Update();
            BasicDefensiveBuildingInfo.RotableSectionTransform.rotation = guardModeAnim.CurrentRotation;
        }
    }

    public override void OnSelected()
    {
		RadiusIndicatorInstance.Setup(transform.localPosition, BasicDefensiveBuildingInfo.EffectRadiusInTiles);
		RadiusIndicatorInstance.Show();
		base.OnSelected();
    }

	public override void OnDeselected()
	{
		RadiusIndicatorInstance.Hide(true);
		base.OnDeselected();
	}
}

using System.Collections.Generic;

/// <summary>
/// The dragon den's bar of the dragons selected for raids. A dragon leaves it only when the den's
/// rules allow.
/// </summary>
public class UIDragonDenActiveDragonsBar : UIActiveDragonsBar
{
	private DragonDenValidations validations = new DragonDenValidations();

	private DragonLoadingDataList Dragons
	{
		get { return MyKingdomManagerBase.Instance.DragonInstanceDescriptions; }
	}

	protected override int EnabledSlots
	{
		get { return DragonLoadingDataList.MAX_SELECTED_DRAGONS; }
	}

	protected override List<IDragonLoadingData> DragonsData
	{
		get { return Dragons.SelectedDragonsForRaid; }
	}

	protected override bool CanDeselectDragon(IDragonLoadingData dragon)
	{
		bool isInHealing = Dragons.DragonsInHealing.Exists(d => d.Id == dragon.Id);
		return validations.ValidateSelectedDragonRemove(dragon, isInHealing) == Availability.OK;
	}
}

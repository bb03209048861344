/*
 * Lists the reasons a dragon can't be removed: it is healing while inactive, or it is active while
 * at most one dragon is selected.
 */
using System.Collections.Generic;

public class RemoveDragonConditions : OperationConditions
{
    private const int MIN_ACTIVE_DRAGONS = 1;

    public int selectedDragonsCount;
    public bool isActive;
    public bool isInHealing;

	public RemoveDragonConditions(): base (){
	}
    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();

            // Healing only blocks an inactive dragon; a healing dragon that is active passes this
            // check.
            if (isInHealing && !this.isActive)
            {
                result.Add(Availability.IsHealing);
            }

            // An active dragon blocks removal while one or no dragons are selected; with 2
            // selected it passes.
            if (this.selectedDragonsCount <= MIN_ACTIVE_DRAGONS && this.isActive)
            {
                result.Add(Availability.SelectedDragonNotOptional);
            }

            return result;
        }
    }
}

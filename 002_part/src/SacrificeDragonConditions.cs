/*
 * Lists every reason a sacrifice is blocked, from three independent checks: the last active
 * selection, the total dragon count and the essence cap.
 */
using System.Collections.Generic;

public class SacrificeDragonConditions : OperationConditions
{
    private const int MIN_ACTIVE_DRAGONS = 1;
    private const int MIN_USER_DRAGONS = 2;
    private const int MAX_ESSENCE = 10000;

    public int selectedDragonsCount;
    public int totalDragons;
    public bool isActive;
    public int essenceGranted;
    public int playerEsscenceAmount;

    public SacrificeDragonConditions()
        : base()
    {
    }

    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();

            // An active dragon can't be sacrificed while one or no dragons are selected; 2
            // selected passes.
            if (this.selectedDragonsCount <= MIN_ACTIVE_DRAGONS && this.isActive)
            {
                result.Add(Availability.SelectedDragonNotOptional);
            }

            // More than 2 dragons are needed in total: 3 passes, 2 fails.
            if (this.totalDragons <= MIN_USER_DRAGONS)
            {
                result.Add(Availability.NoOptionalDragonsExceptThatSelectedDragon);
            }

            // Reaching the cap also counts: 9000 held plus 1000 granted equals 10000 and fails,
            // while 9000 plus 999 passes.
            if (this.playerEsscenceAmount + this.essenceGranted >= MAX_ESSENCE)
            {
                result.Add(Availability.UserAlreadyAtEssenceLimit);
            }
            

            return result;
        }
    }
}

using System.Collections.Generic;

/// <summary>
/// Collects every reason an evolution is blocked. The checks are independent, so several reasons
/// can appear together, and an empty list means all checks passed.
/// </summary>
public class EvolveDragonConditions : OperationConditions
{
    private const int MIN_ACTIVE_DRAGONS = 1;
    private const int MIN_USER_DRAGONS = 2;

    public int selectedDragonsCount;
    public int totalDragons;
    public int fuseMaterialsCount;
    public int activeMaterialsCount;
    public DragonType currentType;
    public int currentLevel;
    public int maxLevel;

    public EvolveDragonConditions()
        : base()
    {
    }

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            List<Availability> result = new List<Availability>();

            // Epic has no next weight, and neither do None or Invalid at -99, so each of these
            // reports the maximum type.
            if (DragonTypeUtils.GetNextType(this.currentType) == DragonType.Invalid)
            {
                result.Add(Availability.MaximumDragonTypeAlreadyReached);
            }

            // The dragon must already be at maxLevel; a lower level adds this reason.
            if (this.currentLevel < this.maxLevel)
            {
                result.Add(Availability.MaximumDragonLevelNotReached);
            }

            if (this.fuseMaterialsCount < DragonSharedConstants.GetNumberOfFuseMaterialsRequiredToEvolve(this.currentType))
            {
                result.Add(Availability.NotEnoughDragonsRequiredToEvolve);
            }

            // At least 2 dragons must remain after subtracting the fuse materials: 6 total with 4
            // materials leaves 2 and passes, while 5 with 4 fails.
            if ((this.totalDragons - this.fuseMaterialsCount) < MIN_USER_DRAGONS)
            {
                result.Add(Availability.NoOptionalDragonsExceptThatSelectedDragon);
            }

            // selectedDragonsCount minus activeMaterialsCount must be at least 1. For example, 1
            // selected with 1 active material gives 0, which fails.
            if ((this.selectedDragonsCount - this.activeMaterialsCount) < MIN_ACTIVE_DRAGONS)
            {
                result.Add(Availability.SelectedDragonNotOptional);
            }

            return result;
        }
    }
}

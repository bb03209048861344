/// <summary>
/// Static pass-throughs that return the Availability reported by the conditions object for
/// breeding, cooldown skipping, raising egg odds, removing a dragon or selecting a dragon, adding
/// no checks of their own.
/// </summary>
public class DragonOperationValidator
{
	public static Availability BreedingAvailability (BreedingConditions c) {
		return c.Availability;
	}

    public static Availability SkipCooldownAvailability(SkipBreedingCooldownConditions c) {
        return c.Availability;
    }

    public static Availability IncreaseOddsOfGettingBetterEggsAvailability(IncreaseOddsOfGettingBetterEggsConditions c) {
        return c.Availability;
    }

    public static Availability RemoveDragonAvailability(RemoveDragonConditions conditions) {
        return conditions.Availability;
    }

    public static Availability SelectedDragonAvailability(SelectDragonConditions conditions) {
        return conditions.Availability;
    }
}

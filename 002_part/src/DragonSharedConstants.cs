/// <summary>
/// Fixed costs and counts shared by dragon and guild operations. Guild creation costs 30000, and
/// raising egg odds uses Essence; the string getters return the enum member's name through
/// ToString. The number of fuse materials needed to evolve is 2, 3 and 4 for Common, Uncommon and
/// Rare, and 0 for any other type. EvolveDragonConditions compares its fuse count against that
/// number.
/// </summary>
public class DragonSharedConstants
{
    private static int amountForCreateGuildOracle = 30000;
    private static ResourceType resourceTypeForCreateGuildOracle;

    private static ResourceType resourceTypeForIncreaseOddsOfGettingBetterEggs = ResourceType.Essence;

    public static ResourceType GetResourceTypeForCreateGuildOracle() {
        return DragonSharedConstants.resourceTypeForCreateGuildOracle;
    }

    public static string GetResourceTypeForCreateGuild()
    {
        return DragonSharedConstants.resourceTypeForCreateGuildOracle.ToString();
    }

    public static int GetAmountForCreateGuild()
    {
        return DragonSharedConstants.amountForCreateGuildOracle;
    }

    public static ResourceType GetResourceTypeForIncreaseOddsOfGettingBetterEggs()
    {
        return resourceTypeForIncreaseOddsOfGettingBetterEggs;
    }

    public static string GetResourceTypeForIncreaseOddsOfGettingBetterEggsAsString() {
        return resourceTypeForIncreaseOddsOfGettingBetterEggs.ToString ();
    }

    public static int GetNumberOfFuseMaterialsRequiredToEvolve(DragonType dragonType)
    {
        switch (dragonType)
        {
            case DragonType.Common:
                return 2;
            case DragonType.Uncommon:
                return 3;
            case DragonType.Rare:
                return 4;
        }

        return 0;
    }
}

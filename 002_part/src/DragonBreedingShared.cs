/*
 * Picks a bred dragon's rarity by summing three dice and the essences spent, then finding which
 * fixed inclusive range holds the total. The first die's floor rises with the product of both
 * parents' type multipliers, and the other two dice scale with each parent's level.
 * GetBestPossible replaces the dice with their largest values to give the best type reachable.
 */
using System;

public class DragonBreedingShared
{
    public static string GetDragonType_(string dragon1Type, string dragon2Type, int dragon1Level, int dragon2Level, int essences)
    {
        // Enum.Parse here is case-sensitive and throws for unknown names; the result is returned
        // as the type's name, or "Invalid" when no range matches.
        DragonType parsedDragon1Type = (DragonType)Enum.Parse(typeof(DragonType), dragon1Type);
        DragonType parsedDragon2Type = (DragonType)Enum.Parse(typeof(DragonType), dragon2Type);
        return GetDragonType(parsedDragon1Type, parsedDragon2Type, dragon1Level, dragon2Level, essences).ToString();
    }

    /// <summary>
    /// Uses fixed values instead of random dice. Example: levels 10 and 10 with 9 essences give 54
    /// + 14 + 14 + 9 = 91, which is Epic.
    /// </summary>
    public static DragonType GetBestPossible(int dragon1Level, int dragon2Level, int essences)
    {
        // random.Next(min, 55) never returns 55, so 54 is the highest first die.
        int dice = 54;
        // Matches the top value of random.Next(1, (int)(level * 1.5)); Math.Max keeps level 1 at
        // 1, since (int)1.5 - 1 is 0.
        int dice2 = Math.Max(1, (int)(dragon1Level * 1.5) - 1);
        int dice3 = Math.Max(1, (int)(dragon2Level * 1.5) - 1);
        int diceResult = GetDiceResult(dice, dice2, dice3, essences);
        return GetDragonTypeFromResult(diceResult);
    }

    private static DragonType GetDragonType(DragonType dragon1Type, DragonType dragon2Type, int dragon1Level, int dragon2Level, int essences)
    {
        int result = Roll(dragon1Type, dragon2Type, dragon1Level, dragon2Level, essences);
        return GetDragonTypeFromResult(result);
    }

    private static int Roll(DragonType dragon1Type, DragonType dragon2Type, int dragon1Level, int dragon2Level, int essences)
    {
        Random random = new Random();
        int dragon1TypeMultiplier = DragonTypeUtils.GetDragonTypeMultiplier(dragon1Type);
        int dragon2TypeMultiplier = DragonTypeUtils.GetDragonTypeMultiplier(dragon2Type);
        // Multipliers 2 and 3 make the first die range from 7 to 54.
        int dice = random.Next(1 + dragon1TypeMultiplier * dragon2TypeMultiplier, 55);
        int dice2 = random.Next(1, (int)(dragon1Level * 1.5));
        int dice3 = random.Next(1, (int)(dragon2Level * 1.5));
        return GetDiceResult(dice, dice2, dice3, essences);
    }

    private static int GetDiceResult(int dice1, int dice2, int dice3, int essences)
    {
        return dice1 + dice2 + dice3 + essences;
    }

    private static DragonType GetDragonTypeFromResult(int roll)
    {
        DragonBreedingRange[] breedingRanges = GetBreedingRanges();
        foreach (DragonBreedingRange dragonBreedingRange in breedingRanges)
        {
            // Ranges are contiguous from 1 to 114, so a total of 0 or above 114 falls through to
            // Invalid; 30 + 5 + 6 + 3 = 44 lands in Common.
            if (roll >= dragonBreedingRange.MinValue && roll <= dragonBreedingRange.MaxValue)
            {
                return dragonBreedingRange.DragonType;
            }
        }

        return DragonType.Invalid;
    }

    private static DragonBreedingRange[] GetBreedingRanges()
    {
        DragonBreedingRange[] breedingRanges = new DragonBreedingRange[4];
        breedingRanges[0] = new DragonBreedingRange(DragonType.Common, 1, 50);
        breedingRanges[1] = new DragonBreedingRange(DragonType.Uncommon, 51, 70);
        breedingRanges[2] = new DragonBreedingRange(DragonType.Rare, 71, 85);
        breedingRanges[3] = new DragonBreedingRange(DragonType.Epic, 86, 114);
        return breedingRanges;
    }
}

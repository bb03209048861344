/*
 * Computes breeding cost and per-dragon cooldown from each dragon's type multiplier and level, and
 * supplies the allowed essence amounts with their random bonus ranges. The string overloads only
 * convert type names through DragonTypeUtils and pass the result to the DragonType versions.
 */
using System;
using System.Collections.Generic;

public class BreedingHelpers
{
    private const int ESSENCE_BONUS_1_MIN = 1;

    private const int ESSENCE_BONUS_1_MAX = 3;

    private const int ESSENCE_BONUS_3_MIN = 3;

    private const int ESSENCE_BONUS_3_MAX = 9;

    private const int ESSENCE_BONUS_9_MIN = 5;

    private const int ESSENCE_BONUS_9_MAX = 15;

    public static int CalcBreedingCost_(string dragon1Type, int dragon1Level, string dragon2Type, int dragon2Level)
    {
        DragonType dragon1TypeFromString = DragonTypeUtils.GetTypeFromString(dragon1Type);
        DragonType dragon2TypeFromString = DragonTypeUtils.GetTypeFromString(dragon2Type);
        return CalcBreedingCost(dragon1TypeFromString, dragon1Level, dragon2TypeFromString, dragon2Level);
    }

    public static int CalcBreedingCost(DragonType dragon1Type, int dragon1Level, DragonType dragon2Type, int dragon2Level)
    {
        int dragon1TypeMultiplier = DragonTypeUtils.GetDragonTypeMultiplier(dragon1Type);
        int dragon2TypeMultiplier = DragonTypeUtils.GetDragonTypeMultiplier(dragon2Type);
        // Each dragon adds its multiplier cubed times 100 times its level; multipliers 2 and 1 at
        // levels 3 and 4 give 800*3 + 100*4 = 2800. The double is truncated to int.
        double cost = Math.Pow(dragon1TypeMultiplier, 3.0) * 100.0 * dragon1Level + Math.Pow(dragon2TypeMultiplier, 3.0) * 100.0 * dragon2Level;
        return (int)cost;
    }

    public static int CalcBreedingCooldown_(string dragonType, int dragon1Level)
    {
        DragonType dragonTypeFromString = DragonTypeUtils.GetTypeFromString(dragonType);
        return CalcBreedingCooldown(dragonTypeFromString, dragon1Level);
    }

    public static int CalcBreedingCooldown(DragonType dragonType, int dragonLevel)
    {
        int dragonTypeMultiplier = DragonTypeUtils.GetDragonTypeMultiplier(dragonType);
        // Multiplier squared times level times 2, then times 60: multiplier 2 at level 3 gives
        // 4*3*2*60 = 1440.
        return (int)(Math.Abs(Math.Pow(dragonTypeMultiplier, 2.0) * dragonLevel * 2.0) * 60.0);
    }

    public static List<int> GetPossibleEssencesToUse()
    {
        List<int> list = new List<int>();
        list.Add(0);
        list.Add(1);
        list.Add(3);
        list.Add(9);
        return list;
    }

    /// <summary>
    /// Returns the top of the range GetEssenceBonus draws from for the same essence amount; amounts
    /// other than 1, 3 and 9 give 0.
    /// </summary>
    public static int GetMaxEssenceBonus(int essences)
    {
        return essences switch
        {
            1 => ESSENCE_BONUS_1_MAX,
            3 => ESSENCE_BONUS_3_MAX,
            9 => ESSENCE_BONUS_9_MAX,
            _ => 0,
        };
    }

    public static int GetEssenceBonus(int essences)
    {
        Random random = new Random();
        // Random.Next excludes its upper bound, hence the + 1: 3 essences give a bonus from 3 to 9
        // inclusive.
        return essences switch
        {
            1 => random.Next(ESSENCE_BONUS_1_MIN, ESSENCE_BONUS_1_MAX + 1),
            3 => random.Next(ESSENCE_BONUS_3_MIN, ESSENCE_BONUS_3_MAX + 1),
            9 => random.Next(ESSENCE_BONUS_9_MIN, ESSENCE_BONUS_9_MAX + 1),
            _ => 0,
        };
    }
}

/*
 * Holds a table of the highest troop level each troop subtype may reach at each boot camp level.
 * Boot camp levels 1 to 9 map to array indexes 0 to 8. NextBootCampLevel scans that table to find
 * the boot camp level that raises a troop's cap.
 */
using System.Collections.Generic;

public static class TroopSubtypeUtils
{
    private static Dictionary<TroopSubtype, int[]> maxTroopsLevelPerBootCampLevel;

    static TroopSubtypeUtils() {
        maxTroopsLevelPerBootCampLevel = new Dictionary <TroopSubtype, int[]>();
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.Pikeman, 	          new int[] {2, 2, 3, 3, 4, 4, 5, 5, 6});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.DwarvenRifleman,     new int[] {2, 2, 3, 3, 4, 5, 5, 6, 7});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.Treant, 	          new int[] {1, 2, 2, 3, 3, 4, 4, 5, 5});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.Paladin, 	          new int[] {1, 2, 2, 3, 4, 4, 5, 5, 6});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.ElvenSorceress,      new int[] {1, 1, 2, 3, 3, 4, 5, 5, 6});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.Unicorn,             new int[] {1, 1, 2, 3, 3, 4, 5, 5, 6});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.Yeti,                new int[] {1, 1, 1, 1, 2, 3, 3, 4, 4});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.WaterElemental,      new int[] {1, 1, 1, 1, 2, 2, 3, 3, 3});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.AirElemental,        new int[] {1, 1, 1, 1, 1, 2, 2, 3, 3});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.EarthElemental,      new int[] {1, 1, 1, 1, 1, 1, 2, 3, 3});
        maxTroopsLevelPerBootCampLevel.Add (TroopSubtype.FireElemental,       new int[] {1, 1, 1, 1, 1, 1, 1, 2, 3});
    }

    public static int GetMaxTroopsLevelPerBootCampLevel(TroopSubtype subtype, int bootCampLevel) {
        // Levels are 1-based: level 1 reads index 0. Level 0 or above 9 throws
        // IndexOutOfRangeException, and a subtype missing from the table throws
        // KeyNotFoundException.
        return maxTroopsLevelPerBootCampLevel[subtype][bootCampLevel - 1];
    }

    public static int NextBootCampLevel (TroopSubtype subtype, int troopLevel) {
        // Starts at 1, so when no boot camp level from 1 to 8 has a cap equal to troopLevel the
        // result is 1, as for Pikeman troop level 6.
        int tempBootCampLevel = 1;
        // The loop checks boot camp levels 1 up to Length-1, so with 9 entries level 9's cap is
        // never compared.
        for (int i = 1; i < maxTroopsLevelPerBootCampLevel[subtype].Length; i++)
        {
            int maxLevel = GetMaxTroopsLevelPerBootCampLevel(subtype, i);
            if (maxLevel == troopLevel)
            {
                // Later matches overwrite earlier ones. For Pikeman troop level 3, levels 3 and 4
                // both cap at 3, so the result is 4+1 = 5, whose cap is 4.
                tempBootCampLevel = i + 1;
            }
        }
        return tempBootCampLevel;
    }
}

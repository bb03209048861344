/*
 * Holds static per-subtype tables for buildings: a size for each listed subtype and, for most of
 * them, the highest count allowed at each castle level from 1 to 10. Subtype names become
 * BuildingSubtype values through a case-insensitive parse, with a guarded variant that returns
 * Invalid for unknown names. The count lookup has a guarded variant that returns -1 and an
 * unguarded one that throws through the dictionary or array indexer.
 */
using System.Collections.Generic;

public static class BuildingSubtypeUtils
{
    /// <summary>
    /// Public and mutable, and read by DragonBuildingSizes.GetBuildingSize. Castle is the only
    /// entry of 4, and Wall and DragonBarrier are the only entries of 1; a subtype absent here
    /// throws KeyNotFoundException on the indexer.
    /// </summary>
    public static Dictionary<BuildingSubtype, int> buildingSizes = new Dictionary<BuildingSubtype, int>
    {
        {
            BuildingSubtype.BrightsteelLab,
            3
        },
        {
            BuildingSubtype.BrightsteelDepot,
            3
        },
        {
            BuildingSubtype.Castle,
            4
        },
        {
            BuildingSubtype.GnomeChalet,
            2
        },
        {
            BuildingSubtype.IronDepot,
            2
        },
        {
            BuildingSubtype.IronMine,
            2
        },
        {
            BuildingSubtype.LumberDepot,
            2
        },
        {
            BuildingSubtype.LumberMill,
            2
        },
        {
            BuildingSubtype.SummoningPortal,
            2
        },
        {
            BuildingSubtype.MessHall,
            3
        },
        {
            BuildingSubtype.BootCamp,
            3
        },
        {
            BuildingSubtype.GuildOracle,
            2
        },
        {
            BuildingSubtype.DragonDen,
            3
        },
        {
            BuildingSubtype.BreedingTunnel,
            3
        },
        {
            BuildingSubtype.DragonNest,
            2
        },
        {
            BuildingSubtype.Drakecapult,
            2
        },
        {
            BuildingSubtype.TrollTower,
            2
        },
        {
            BuildingSubtype.GoblinSilo,
            2
        },
        {
            BuildingSubtype.PowerTower,
            2
        },
        {
            BuildingSubtype.SniperBarricade,
            2
        },
        {
            BuildingSubtype.ShacklePeak,
            2
        },
        {
            BuildingSubtype.Wall,
            1
        },
        {
            BuildingSubtype.DragonBarrier,
            1
        },
        {
            BuildingSubtype.IcePillar,
            2
        },
        {
            BuildingSubtype.InfernoRidge,
            2
        },
        {
            BuildingSubtype.PolymorphTower,
            2
        }
    };

    /// <summary>
    /// Each array has 10 slots, and slot castleLevel - 1 holds the cap for that castle level; for
    /// example IronMine at castle level 4 reads slot 3, giving 4. Castle has a size but no row
    /// here, so its count lookups miss.
    /// </summary>
    private static Dictionary<BuildingSubtype, int[]> maxBuildingCountPerCastleLevel = new Dictionary<BuildingSubtype, int[]>
    {
        {
            BuildingSubtype.BrightsteelLab,
            new int[10] { 0, 0, 0, 0, 0, 1, 1, 1, 2, 2 }
        },
        {
            BuildingSubtype.BrightsteelDepot,
            new int[10] { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2 }
        },
        {
            BuildingSubtype.GnomeChalet,
            new int[10] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 }
        },
        {
            BuildingSubtype.IronDepot,
            new int[10] { 1, 1, 2, 2, 2, 2, 2, 3, 4, 5 }
        },
        {
            BuildingSubtype.IronMine,
            new int[10] { 1, 2, 3, 4, 5, 6, 6, 6, 6, 7 }
        },
        {
            BuildingSubtype.LumberDepot,
            new int[10] { 1, 1, 2, 2, 2, 2, 2, 3, 4, 5 }
        },
        {
            BuildingSubtype.LumberMill,
            new int[10] { 1, 2, 3, 4, 5, 6, 6, 6, 6, 7 }
        },
        {
            BuildingSubtype.SummoningPortal,
            new int[10] { 1, 1, 2, 2, 2, 3, 3, 3, 4, 4 }
        },
        {
            BuildingSubtype.MessHall,
            new int[10] { 1, 1, 2, 2, 2, 3, 3, 3, 4, 4 }
        },
        {
            BuildingSubtype.BootCamp,
            new int[10] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 }
        },
        {
            BuildingSubtype.GuildOracle,
            new int[10] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 }
        },
        {
            BuildingSubtype.DragonDen,
            new int[10] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }
        },
        {
            BuildingSubtype.BreedingTunnel,
            new int[10] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }
        },
        {
            BuildingSubtype.DragonNest,
            new int[10] { 1, 1, 2, 2, 2, 3, 3, 3, 4, 4 }
        },
        {
            BuildingSubtype.Drakecapult,
            new int[10] { 1, 1, 1, 2, 2, 2, 3, 3, 3, 4 }
        },
        {
            BuildingSubtype.TrollTower,
            new int[10] { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 }
        },
        {
            BuildingSubtype.GoblinSilo,
            new int[10] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 4 }
        },
        {
            BuildingSubtype.PowerTower,
            new int[10] { 0, 0, 1, 1, 1, 2, 2, 2, 3, 3 }
        },
        {
            BuildingSubtype.SniperBarricade,
            new int[10] { 0, 0, 0, 1, 1, 2, 2, 2, 3, 3 }
        },
        {
            BuildingSubtype.ShacklePeak,
            new int[10] { 0, 0, 0, 1, 1, 2, 2, 3, 4, 4 }
        },
        {
            BuildingSubtype.Wall,
            new int[10] { 10, 20, 30, 50, 70, 90, 110, 140, 170, 210 }
        },
        {
            BuildingSubtype.DragonBarrier,
            new int[10] { 0, 0, 1, 1, 1, 2, 2, 2, 2, 3 }
        },
        {
            BuildingSubtype.IcePillar,
            new int[10] { 0, 0, 0, 0, 0, 1, 1, 1, 2, 2 }
        },
        {
            BuildingSubtype.InfernoRidge,
            new int[10] { 0, 0, 0, 0, 0, 0, 1, 1, 2, 2 }
        },
        {
            BuildingSubtype.PolymorphTower,
            new int[10] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 2 }
        }
    };

    public static BuildingSubtype TryGetSubtypeFromString(string subtypeName)
    {
        // Enum.IsDefined matches exact, case-sensitive names only, so a name like "castle" returns
        // Invalid even though the parse below would accept it.
        if (System.Enum.IsDefined(typeof(BuildingSubtype), subtypeName))
        {
            return GetSubtypeFromString(subtypeName);
        }

        return BuildingSubtype.Invalid;
    }

    public static BuildingSubtype GetSubtypeFromString(string subtypeName)
    {
        // Enum.Parse ignores case here but throws ArgumentException for a name that is not a
        // member; it also accepts numeric strings.
        return (BuildingSubtype)(int)System.Enum.Parse(typeof(BuildingSubtype), subtypeName, ignoreCase: true);
    }

    public static int TryGetMaxBuildingCountPerCastleLevel(BuildingSubtype subType, int castleLevel)
    {
        // Subtypes without a row, such as Castle or Invalid, give -1 instead of an exception.
        if (!maxBuildingCountPerCastleLevel.ContainsKey(subType))
        {
            return -1;
        }

        int[] maxCounts = maxBuildingCountPerCastleLevel[subType];
        // Catches levels above the table: level 11 against 10 slots returns -1. Levels start at 1,
        // since the slot read is castleLevel - 1.
        if (maxCounts.Length < castleLevel)
        {
            return -1;
        }

        // Wall at castle level 10 reads slot 9, giving 210.
        return maxCounts[castleLevel - 1];
    }

    public static int GetMaxBuildingCountPerCastleLevel(string subTypeName, int castleLevel)
    {
        BuildingSubtype subTypeFromString = GetSubtypeFromString(subTypeName);
        // There are no checks here, so an unknown name, a subtype without a row or a level outside
        // 1 to 10 throws.
        return maxBuildingCountPerCastleLevel[subTypeFromString][castleLevel - 1];
    }
}

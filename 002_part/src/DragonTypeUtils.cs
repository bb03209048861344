/*
 * Ranks dragon types by weight: Common 0, Uncommon 1, Rare 2 and Epic 3, with None and Invalid at
 * -100. It also answers hatching-time, next/previous-type, at-or-above-rank and multiplier
 * lookups. Next and previous add or subtract 1 from the weight and search every DragonType value
 * for that weight. They return Invalid when no value matches, so Epic has no next type and Common
 * has no previous type.
 */
using System.Collections.Generic;
using System;

public static class DragonTypeUtils {
	private static Dictionary<DragonType, int> weightPerType;
	private static Dictionary<DragonType, int> hatchingTimePerType;
	/// <summary>
	/// This must equal Epic's weight of 3, the highest in weightPerType, or IsMaxType never reports
	/// true.
	/// </summary>
	private const int maxWeightType = 3; // This is very unsafe, be careful with the Dictionary

	static DragonTypeUtils() {
		weightPerType = new Dictionary<DragonType, int> {
			{ DragonType.None, - 100},
			{ DragonType.Invalid, - 100},
			{ DragonType.Common, 0},
            { DragonType.Uncommon, 1},
            { DragonType.Rare, 2},
            { DragonType.Epic, 3}
		};

        hatchingTimePerType = new Dictionary<DragonType, int> {
			{ DragonType.Common, 7200},
            { DragonType.Uncommon, 43200},
            { DragonType.Rare, 172800},
            { DragonType.Epic, 345600}
		};
	}

    public static DragonType TryGetTypeFromString(string typeName) {
        // Enum.IsDefined matches case-sensitively, even though the parse below ignores case, so a
        // name in the wrong case returns Invalid here.
        if (Enum.IsDefined(typeof(DragonType), typeName)) {
            return GetTypeFromString(typeName);
        }
        return DragonType.Invalid;
    }

    public static DragonType GetTypeFromString (string typeName) {
		return (DragonType) Enum.Parse (typeof(DragonType), typeName, true);
	}

    public static int GetHatchingTime_(string dragonType) {
        // This parse is case-sensitive and throws on an unknown name. The lookup below throws
        // KeyNotFoundException for None or Invalid, which have no hatching time.
        return GetHatchingTime((DragonType)Enum.Parse(typeof(DragonType), dragonType));
    }


	public static int GetHatchingTime(DragonType dragonType) {
		return hatchingTimePerType[dragonType];
	}

	/// <summary>
	/// Returns every type whose weight is at least the requested one, in Enum.GetValues order. For
	/// Rare that gives Rare and Epic; for None, with weight -100, it also includes None and
	/// Invalid.
	/// </summary>
	public static List<DragonType> GetTypes(DragonType type) {
		int requestedWeight = weightPerType[type];
		var result = new List<DragonType>();

		foreach(DragonType otherType in Enum.GetValues(typeof(DragonType))) {
			if (requestedWeight <= weightPerType[otherType]) {
				result.Add (otherType);
			}
		}

		return result;
	}

	public static DragonType GetNextType (DragonType type) {
		int nextWeight = weightPerType[type] + 1;
		return GetTypeByWeight (nextWeight);
	}

	public static DragonType GetPreviousType (DragonType type) {
		int nextWeight = weightPerType[type] - 1;
		return GetTypeByWeight (nextWeight);
	}

	private static DragonType GetTypeByWeight (int weight) {
		foreach (DragonType type in Enum.GetValues(typeof(DragonType))) {
			if (weight == weightPerType [type]) {
				return type;
			}
		}
		return DragonType.Invalid;
	}

	public static bool IsMaxType(DragonType currentType) {
		return (weightPerType[currentType] == maxWeightType);
	}

    /// <summary>
    /// None, Invalid and any other type fall to the default, so they heal like Common with a
    /// multiplier of 1.
    /// </summary>
    public static int GetDragonTypeMultiplier(DragonType type) {
        switch (type) {
        case DragonType.Common:
            return 1;

        case DragonType.Uncommon:
            return 3;

        case DragonType.Rare:
            return 5;

        case DragonType.Epic:
            return 7;

        default :
            return 1;
        }
    }
}

/*
 * Turns stored integer codes into enum names and works out healing time from the damage taken.
 */
using System;

public static class DragonSharedHelpers
{
    public static string GetBuildingSubtype(int subtype) {
        return ((BuildingSubtype)subtype).ToString();
    }

    public static string GetResourceType(int resourceType) {
        return ((ResourceType)resourceType).ToString ();
    }

    public static int GetTimeToHeal(int damageTaken, DragonType dragonType)
    {
        // Damage is rounded up to whole tens, then multiplied by 2 and by the type multiplier: 25
        // damage on Uncommon gives ceil(2.5)=3, then 3*2*3 = 18.
        return (int)Math.Ceiling((decimal)damageTaken / 10) * 2 * DragonTypeUtils.GetDragonTypeMultiplier(dragonType);
    }
}

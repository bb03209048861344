using System;

/// <summary>
/// Which stat a stat line of the interface shows: its type and, for a resource stat, the resource.
/// </summary>
[Serializable]
public class StatDescriptor
{
    public enum Type
    {
        Xp,
        Gold,
        Gems,
        Hp,
        DamagePerSecond,
        MeleeDamage,
        FlyingDamage,
        DpsMelee,
        DpsFlying,
        HpMelee,
        HpFlying,
        Capacity,
        Damage,
        ProductionSpeed,
        ON_DEMAND_SPACE,
        SAVE_EGG_PROBABILITY,
        TROOPS_CAPACITY
    }

    public Type type;

    /// <summary>
    /// The resource type, for a resource stat.
    /// </summary>
    public int id;
}

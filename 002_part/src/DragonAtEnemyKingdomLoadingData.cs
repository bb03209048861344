/*
 * Serializable loading record for a dragon sent to an enemy kingdom. It implements the troop
 * loading interface with public fields for subtype, level, hit points, family, healing state and
 * types, and keeps the id private behind a read-write property.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonAtEnemyKingdomLoadingData : ITroopAtEnemyKingdomLoadingData
{
    public DragonSubtype subtype;
    public int level;
    [SerializeField]
    private string id;    
    public int maxHitPoints;
    public DragonFamily family = 0;
    public bool wasInHealing = false;    
    public DragonType baseType;
    public DragonType currentType;

    public string Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    /// <summary>
    /// Casts the subtype enum to int, so the interface carries dragon and ground troop subtypes the
    /// same way.
    /// </summary>
    public int SubtypeAsInt
    {
        get
        {
            return (int)subtype;
        }
    }

    /// <summary>
    /// Always false for dragons, while ground troop records return true.
    /// </summary>
    public bool IsConsumableUnit
    {
        get
        {
            return false;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
    }
}

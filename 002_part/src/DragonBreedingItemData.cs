/*
 * Holds one dragon's breeding values as a serializable record; the constructor sets only type,
 * subtype and family, so id, level and both tunnel levels keep their defaults until assigned
 * through the public fields.
 */
using UnityEngine;

[System.Serializable]
public class DragonBreedingItemData : IDataItem
{
    public string dragonId;
    public DragonSubtype subtype;
    public DragonType type;
    public DragonFamily family;
    public int level;
    public int requiredBreedingTunnelLevel;
    public int breedingTunnelLevel;
    
    public DragonBreedingItemData(DragonType dragonType, DragonSubtype dragonSubtype, DragonFamily dragonFamily)
    {
        type = dragonType;
        subtype = dragonSubtype;
        family = dragonFamily;
    }

    public bool HasAnAllowedLevel
    {
        // Allowed when the current tunnel level reaches the requirement: required 3 with current 2
        // gives false, while two untouched fields (both 0) give true.
        get { return requiredBreedingTunnelLevel <= breedingTunnelLevel; }
    }
}

/*
 * Holds one material per dragon family, assigned in the Unity inspector, and returns the one
 * matching a given family; any value other than Air, Water, Earth or Fire yields null.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonMaterialSettings
{
    [SerializeField] private Material materialForAirFamily;
    [SerializeField] private Material materialForWaterFamily;
    [SerializeField] private Material materialForEarthFamily;
    [SerializeField] private Material materialForFireFamily;

    public Material GetMaterialByFamily(DragonFamily family)
    {
        switch (family)
        {
            case DragonFamily.Air:
                return materialForAirFamily;
            case DragonFamily.Earth:
                return materialForEarthFamily;
            case DragonFamily.Water:
                return materialForWaterFamily;
            case DragonFamily.Fire:
                return materialForFireFamily;
            default:
                return null;
        }
    }
}

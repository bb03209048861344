/*
 * Resource building with an inspector subtype that reads its stored resources from loading data,
 * which must be resource building loading data.
 */
using UnityEngine;

public class DragonAttackableResourceBuilding : AttackableResourceBuilding
{
    [SerializeField]
    private BuildingSubtype subtype;

    public override int Subtype { get { return (int)subtype; } }

    public override ResourceAmountList GetStoredResourceAmountList( BuildingLoadingData data )
    {
        return ( data as ResourceBuildingLoadingData ).StoredResources;
    }
}

using UnityEngine;

public abstract class PlaceableResourceBuilding : PlaceableBuildingBase
{
}

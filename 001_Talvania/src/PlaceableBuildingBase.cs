using UnityEngine;

public abstract class PlaceableBuildingBase : PlaceablePlacedBuilding
{
}

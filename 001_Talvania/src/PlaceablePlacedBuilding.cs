using UnityEngine;

public abstract class PlaceablePlacedBuilding : PlaceablePlacedElement
{
}

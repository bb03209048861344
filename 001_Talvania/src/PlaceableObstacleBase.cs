using UnityEngine;

public abstract class PlaceableObstacleBase : PlaceablePlacedElement
{
}

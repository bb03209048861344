using UnityEngine;

public class PlaceableTrapObstacle : PlaceableObstacleBase
{
}

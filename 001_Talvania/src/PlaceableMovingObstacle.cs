using UnityEngine;

public abstract class PlaceableMovingObstacle : PlaceableObstacleBase
{
}

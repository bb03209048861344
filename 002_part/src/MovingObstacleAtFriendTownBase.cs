using UnityEngine;

/// <summary>
/// A creature wandering in a friend's town. The town creates it from its subtype and hands it the
/// town's transform once the town is loaded.
/// </summary>
public abstract class MovingObstacleAtFriendTownBase : MonoBehaviour
{
    [SerializeField]
    private ObstacleSubtype subtype;

    public ObstacleSubtype Subtype
    {
        get { return subtype; }
    }

    public abstract void OnLoaded(Transform parent);
}

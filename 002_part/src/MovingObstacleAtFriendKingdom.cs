/*
 * Wraps the shared moving-obstacle behavior for a friend's kingdom. Awake builds the model and
 * OnLoaded sets up the walker. Update drives the behavior only after loading, since the walker is
 * not initialized before that.
 */
using UnityEngine;

public class MovingObstacleAtFriendKingdom : MovingObstacleAtFriendTownBase
{
    [SerializeField]
    private MovingObstacleSharedBehavior behavior = null;

    private bool isLoaded = false;

    private void Awake()
    {
        this.behavior.Initialize(this.transform);
    }

    public override void OnLoaded(Transform parent)
    {
        this.behavior.OnLoaded(parent);
        this.isLoaded = true;
    }

    private void Update()
    {
        if (this.isLoaded)
        {
            this.behavior.Update();
        }
    }

    private void OnDrawGizmos()
    {
        this.behavior.OnDrawGizmos();
    }
}

using UnityEngine;

/// <summary>
/// The data of an obstacle: its subtype, what removing it costs and takes, and what the player
/// gets for it.
/// </summary>
public abstract class BasicObstacleInfo : BasicElementInfo
{
    [SerializeField]
    private ObstacleSubtype subtype = ObstacleSubtype.Undefined;

    [SerializeField]
    private ResourceAmount reward = new ResourceAmount();

    public override int Subtype
    {
        get { return (int)subtype; }
    }

    public abstract ResourceAmount RemoveCost { get; }

    public abstract float RemovalTime { get; }

    public ResourceAmount Reward
    {
        get { return reward; }
    }
}

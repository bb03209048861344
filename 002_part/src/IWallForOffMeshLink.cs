/// <summary>
/// A wall as its off-mesh links see it: the links cost the hits needed to break it.
/// </summary>
public interface IWallForOffMeshLink
{
    int MaxHealth { get; }
}

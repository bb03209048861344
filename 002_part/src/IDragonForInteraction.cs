/// <summary>
/// Gives interaction code read-only access to a dragon's family.
/// </summary>
public interface IDragonForInteraction
{
    DragonFamily Family { get; }
}

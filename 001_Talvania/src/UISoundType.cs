/// <summary>
/// The interface's own sounds, by what they answer.
/// </summary>
public enum UISoundType
{
    Generic
}

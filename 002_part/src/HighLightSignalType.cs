/// <summary>
/// The signal a tutorial highlight shows, chosen in the inspector.
/// </summary>
public enum HighLightSignalType
{
}

/// <summary>
/// Abstract base storing a level and an element id that are set by its constructor and that only
/// subclasses can change.
/// </summary>
public abstract class TroopAtReplayKingdomLoadingData
{
    public int Level { get; protected set; }
    public string ElementId { get; protected set; }

    public TroopAtReplayKingdomLoadingData(int level, string elementId)
    {
        Level = level;
        ElementId = elementId;
    }
}

/// <summary>
/// The ground troop as the dragon and troop interactions see it.
/// </summary>
public interface IGroundTroopForInteraction
{
    TroopSubtype SubtypeEnum { get; }
}

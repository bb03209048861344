/// <summary>
/// One of the player's dragons flying over the player's own kingdom.
/// </summary>
public class DragonAtMyKingdom : DragonAtKingdomBase
{
}

/// <summary>
/// A dragon flying over a friend's kingdom during a visit.
/// </summary>
public class DragonAtFriendKingdom : DragonAtKingdomBase
{
}

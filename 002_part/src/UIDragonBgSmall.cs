/// <summary>
/// The small background behind a dragon's portrait in lists and the raid's HUD; its icon is the
/// dragon family's number.
/// </summary>
public class UIDragonBgSmall : UIIcon
{
}

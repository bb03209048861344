/// <summary>
/// The background behind a dragon's picture; its icon is the dragon family's number.
/// </summary>
public class UIDragonBg : UIIcon
{
}

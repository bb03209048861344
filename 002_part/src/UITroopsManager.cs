/// <summary>
/// The troops manager of the kingdom's interface, found in the scene by name ("UITroopsManager"):
/// it makes the troops window and the troop information window.
/// </summary>
public class UITroopsManager : TroopsManager
{
}

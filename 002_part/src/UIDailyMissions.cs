/// <summary>
/// The window of the daily missions. The locator makes it with the kingdom's other windows;
/// nothing in the game sets it up yet.
/// </summary>
public class UIDailyMissions : UIPopUpBase
{
}

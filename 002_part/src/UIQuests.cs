/// <summary>
/// The window of the player's quests. The locator makes it with the kingdom's other windows;
/// nothing in the game sets it up yet.
/// </summary>
public class UIQuests : UIPopUpBase
{
}

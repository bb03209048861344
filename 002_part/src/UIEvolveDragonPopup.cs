/// <summary>
/// The pop-up about evolving a dragon. The locator makes it with the kingdom's other windows;
/// nothing in the game sets it up yet.
/// </summary>
public class UIEvolveDragonPopup : UIPopUpBase
{
}

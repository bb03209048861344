/// <summary>
/// A button placed in a scroll list or a pop-up menu's list of buttons.
/// </summary>
public class UIButtonForScroolList : UIButtonBase
{
}

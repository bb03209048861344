/// <summary>
/// A troop's portrait: the picture of its subtype, whose icon number is the subtype's number.
/// </summary>
public class UIPortrait : UIButtonIcon
{
}

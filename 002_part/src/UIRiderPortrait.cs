/// <summary>
/// A rider's portrait; its icon is the rider family's number.
/// </summary>
public class UIRiderPortrait : UIButtonIcon
{
}

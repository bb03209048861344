/// <summary>
/// A dragon button's state; Deselected, as 0, is the default value.
/// </summary>
public enum DragonButtonState
{
	Deselected,
	Selected,
	Healing
}

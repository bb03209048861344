/// <summary>
/// Icons of the interface that are chosen by purpose; the number is the icon's id in the icon
/// factory. INVALID means no icon.
/// </summary>
public enum IconType
{
    INVALID = -1,
    GooglePlay = 0,
    GameCenter = 1
}

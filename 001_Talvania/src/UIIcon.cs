/// <summary>
/// A sprite that shows one of several icons, picked by its number.
/// </summary>
public class UIIcon : SimpleSprite
{
    private int iconIndex;

    public void Setup(int iconIndex)
    {
        this.iconIndex = iconIndex;
    }
}

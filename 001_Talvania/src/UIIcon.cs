/// <summary>
/// A sprite that shows one of several icons, picked by its number.
/// </summary>
public class UIIcon : SimpleSprite
{
    public void Setup(int iconIndex)
    {
    }
}

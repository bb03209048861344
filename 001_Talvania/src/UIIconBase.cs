/// <summary>
/// An icon whose images come from an icon factory; Setup picks the image by its number.
/// </summary>
public abstract class UIIconBase : SimpleSprite
{
    protected abstract IconFactory IconFactory { get; }

    public bool IsVisible
    {
        get { return gameObject.activeSelf && !IsHidden(); }
        set
        {
            gameObject.SetActive(value);
            Hide(!value);
        }
    }

    public void Setup(int iconIndex)
    {
    }
}

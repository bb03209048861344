using UnityEngine;

/// <summary>
/// A background that stretches to any size: a body between a left and a right border. It can
/// follow the screen's width or height, less a padding given as a fraction of the screen.
/// </summary>
public class UIFlexibleContainer : MonoBehaviour
{
    public SimpleSprite body;

    [SerializeField]
    protected SimpleSprite leftBorder;
    [SerializeField]
    protected SimpleSprite rightBorder;
    [SerializeField]
    protected float width;
    [SerializeField]
    protected float height;
    [SerializeField]
    protected bool strecthToScreenWidth;
    [SerializeField]
    protected bool strecthToScreenHeight;
    [SerializeField]
    protected Vector2 paddingPct;

    public float Width
    {
        get { return width; }
    }

    public float Height
    {
        get { return height; }
    }

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    protected UIBase UI
    {
        get { return Locator.UIForTown as UIBase; }
    }

    protected virtual void Start()
    {
        RefreshSpriteSizes();
    }

    public void SetSize(float width, float height)
    {
        this.width = width;
        this.height = height;
        RefreshSpriteSizes();
    }

    /// <summary>
    /// The color that the color settings give the type.
    /// </summary>
    public void SetColor(ColorType type)
    {
        SetColor(ColorSettings.Instance.GetColor<UIFlexibleContainer>(type));
    }

    public void SetColor(Color color)
    {
        body.SetColor(color);
        leftBorder.SetColor(color);
        rightBorder.SetColor(color);
    }

    /// <summary>
    /// Sizes the body to the container and the borders to its height, and puts the borders at its
    /// left and right edges.
    /// </summary>
    public virtual void RefreshSpriteSizes()
    {
        if (strecthToScreenWidth)
        {
            float screenWidth = UI.ScreenSize.x;
            width = screenWidth - screenWidth * paddingPct.x;
        }

        if (strecthToScreenHeight)
        {
            float screenHeight = UI.ScreenSize.y;
            height = screenHeight - screenHeight * paddingPct.y;
        }

        body.SetSize(width, height);
        leftBorder.SetSize(leftBorder.width, height);
        rightBorder.SetSize(rightBorder.width, height);

        Vector3 pos = leftBorder.transform.localPosition;
        leftBorder.transform.localPosition = new Vector3(-(Width / 2), pos.y, pos.z);
        pos = rightBorder.transform.localPosition;
        rightBorder.transform.localPosition = new Vector3(Width / 2, pos.y, pos.z);

        body.CalcSize();
    }
}

using UnityEngine;

/// <summary>
/// A button that shows an icon. Unless shouldSetActiveOnVisible is cleared, hiding it also
/// deactivates its object.
/// </summary>
public class UIButtonIcon : UIButtonBase
{
    public bool shouldSetActiveOnVisible = true;

    [SerializeField]
    protected UIIcon icon;

    public override bool IsVisible
    {
        get { return gameObject.activeSelf && !IsHidden(); }
        set
        {
            if (shouldSetActiveOnVisible)
            {
                gameObject.SetActive(value);
            }
            Hide(!value);
        }
    }

    public void Setup(int iconIndex)
    {
        icon.Setup(iconIndex);
    }
}

using UnityEngine;

/// <summary>
/// Base of the game's windows. A window is shown and hidden through IsVisible; its close button
/// closes it. Subclasses set themselves up in InitializeComponents, which Awake runs.
/// </summary>
public abstract class UIPopUpBase : MonoBehaviour, IHideable
{
    [SerializeField]
    private GameObject containerPanel;
    [SerializeField]
    private UIButtonBase closeButton;
    [SerializeField]
    protected UILabel titleLabel;

    /// <summary>
    /// What IsVisible was last set to.
    /// </summary>
    protected bool isVisible;

    /// <summary>
    /// The object that holds the window's content.
    /// </summary>
    protected GameObject ContainerPanel
    {
        get { return containerPanel; }
    }

    /// <summary>
    /// A window shows its content panel; its object stays active while hidden, so its scripts go
    /// on running. A window without a content panel shows or hides its object. Showing a window
    /// whose object was never active wakes it first.
    /// </summary>
    public virtual bool IsVisible
    {
        get { return gameObject.activeSelf && (containerPanel == null || containerPanel.activeSelf); }
        set
        {
            if (containerPanel == null)
            {
                isVisible = value;
                gameObject.SetActive(value);
                return;
            }
            if (value)
            {
                gameObject.SetActive(true);
            }
            isVisible = value;
            containerPanel.SetActive(value);
        }
    }

    /// <summary>
    /// True while the window must stay open even when the windows around it close.
    /// </summary>
    public virtual bool AlwaysOpen
    {
        get { return false; }
    }

    protected virtual void Awake()
    {
        InitializeComponents();
        if (closeButton != null)
        {
            closeButton.Pressed += OnCloseButtonPressed;
        }
    }

    protected virtual void OnDestroy()
    {
        if (closeButton != null)
        {
            closeButton.Pressed -= OnCloseButtonPressed;
        }
    }

    protected virtual void InitializeComponents()
    {
    }

    protected virtual void OnCloseButtonPressed(IPressable button)
    {
        Close();
    }

    public virtual void Close()
    {
        IsVisible = false;
    }

    /// <summary>
    /// Closes the window with everything open in it.
    /// </summary>
    public virtual void CloseAll()
    {
        Close();
    }
}

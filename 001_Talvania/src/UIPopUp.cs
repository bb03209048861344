/*
 * Keeps the PopUpData given to SetUp so the button handlers, wired in Awake and removed in
 * OnDestroy, can read each button's callback. The accept and resource buttons hide the pop-up
 * before running their callback, so a callback that shows the pop-up again with new data leaves it
 * shown. The close button only hides it.
 */
using UnityEngine;

/// <summary>
/// The message pop-up: it shows a PopUpData, and each of its buttons hides it and then runs what the
/// data says for that button.
/// </summary>
public class UIPopUp : MonoBehaviour
{
    [SerializeField]
    protected UILabel titleLabel;
    [SerializeField]
    protected UILabel descriptionLabel;
    [SerializeField]
    protected UIButtonText acceptButton;
    [SerializeField]
    protected UIButtonText resourceButton;
    [SerializeField]
    protected UIButtonBase closeButton;

    /// <summary>
    /// The last value set; the getter answers this flag, not the object's active state.
    /// </summary>
    protected bool isVisible;

    private PopUpData data;

    public virtual bool IsVisible
    {
        get { return isVisible; }
        set
        {
            isVisible = value;
            gameObject.SetActive(value);
        }
    }

    protected virtual void Awake()
    {
        acceptButton.Pressed += OnAcceptButtonPressed;
        resourceButton.Pressed += OnResourceButtonPressed;
        closeButton.Pressed += OnCloseButtonPressed;
    }

    protected virtual void OnDestroy()
    {
        acceptButton.Pressed -= OnAcceptButtonPressed;
        resourceButton.Pressed -= OnResourceButtonPressed;
        closeButton.Pressed -= OnCloseButtonPressed;
    }

    /// <summary>
    /// Each text gets its own replacements, and the close button shows only when the data enables
    /// it.
    /// </summary>
    public void SetUp(PopUpData data, string[] titleReplacements, string[] descriptionReplacements)
    {
        this.data = data;
        titleLabel.Text = data.title.GetFormattedText(titleReplacements);
        descriptionLabel.Text = data.description.GetFormattedText(descriptionReplacements);
        acceptButton.Setup(data.acceptButton);
        resourceButton.Setup(data.resourceButton);
        closeButton.IsVisible = data.enableCloseButton;
    }

    private void OnAcceptButtonPressed(IPressable button)
    {
        IsVisible = false;
        Run(data.acceptButton);
    }

    private void OnResourceButtonPressed(IPressable button)
    {
        IsVisible = false;
        Run(data.resourceButton);
    }

    private void OnCloseButtonPressed(IPressable button)
    {
        IsVisible = false;
    }

    /// <summary>
    /// A button without a callback only hides the pop-up.
    /// </summary>
    private void Run(PopUpButtonData button)
    {
        if (button.pressCallback != null)
        {
            button.pressCallback();
        }
    }
}

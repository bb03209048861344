using UnityEngine;

/// <summary>
/// Asks the player for a name, while the session has none. Each edit of the name is checked and
/// the continue button shows only for a valid name, with a tooltip telling what is wrong. Continuing gives the session the
/// name, sends it to the server and closes the window.
/// </summary>
public abstract class UIMessageLogin : UIPopUpBase
{
    private const string TOOLTIP_KEY_PREFIX = "LOGIN_TOOLTIP_";

    [SerializeField]
    protected UITextField nameField;
    [SerializeField]
    protected UIButtonBase continueButton;
    [SerializeField]
    protected UILabel tooltipLabel;

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        nameField.AddValidationDelegate(ValidateTextField);
        continueButton.Pressed += OnContinueButtonPressed;
        continueButton.Hide(true);
        DisplayTooltip(TooltipType.Empty);
        IsVisible = string.IsNullOrEmpty(SessionInformation.Instance.UserName);
    }

    protected override void OnDestroy()
    {
        continueButton.Pressed -= OnContinueButtonPressed;
        base.OnDestroy();
    }

    public abstract bool IsUsernameValid(string username);

    /// <summary>
    /// Sees each edit of the name field; answers the text the field keeps.
    /// </summary>
    protected abstract string ValidateTextField(UITextField field, string text, ref int insertionPoint);

    protected void DisplayTooltip(TooltipType type)
    {
        tooltipLabel.Text = GetDescriptionText(type);
    }

    protected virtual string GetDescriptionText(TooltipType type)
    {
        return UITools.GetLocalizedCopy(GetDescriptionLocalizationKey(type));
    }

    /// <summary>
    /// Example: TooltipType.WrongLength has the key "LOGIN_TOOLTIP_WRONGLENGTH".
    /// </summary>
    protected string GetDescriptionLocalizationKey(TooltipType type)
    {
        return TOOLTIP_KEY_PREFIX + type.ToString().ToUpperInvariant();
    }

    private void OnContinueButtonPressed(IPressable button)
    {
        string username = nameField.Text;
        if (IsUsernameValid(username))
        {
            SessionInformation.Instance.SetUserName(username);
            Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetUpdateUserNameTransaction(username));
            Close();
        }
    }
}

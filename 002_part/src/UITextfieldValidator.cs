/*
 * Serves as a text field base class that validates input on every change and colours its frame for
 * the normal, focused and error states. Subclasses supply GetValidatorStatus, and the last status
 * and an error flag persist between calls. The field starts with a localized prompt in grey, or
 * with a localized default text if a key is set. The prompt is cleared on focus and is never
 * returned by IgnoreLocalizationText or accepted by IsTextfieldValid. Update polls hasFocus each
 * frame to raise a private focus-lost event, which recolours the frame from the last status.
 */
using System;
using UnityEngine;

public abstract class UITextfieldValidator : UITextField {

    private string Localization;
    public string LocalizationForValidation;

    public string defaultTexLocalizationKey;

    protected StringValidatorStatus status;

    private bool lastFocusState;

    private bool isTextfieldError;

    protected abstract StringValidatorStatus GetValidatorStatus(string text);

    private event Action FocusLost;

    public bool IsTextfieldValid {
        // Valid means no error flag, some non-whitespace text, and text different from the prompt.
        get { return !isTextfieldError && text.Trim().Length > 0 && text != Localization; }
    }

    protected override void Awake()
	{
		base.Awake();
		AddValidationDelegate(ValidateTextfield);
		AddFocusDelegate(OnTextFieldFocused);
		FocusLost += OnFocusLost;
		showCaretOnMobile = false;
		// Reset trims both localization keys, so they must be non-null when Awake runs.
		Reset();
	}

	void Update()
	{
		// Compares against the previous frame so that FocusLost fires once per loss of focus, not
		// every frame.
		if (lastFocusState != hasFocus)
		{
			if (!hasFocus && FocusLost != null) { FocusLost(); }
			lastFocusState = hasFocus;
		}
	}

	private void OnFocusLost()
	{
		if (status == StringValidatorStatus.NamePassedValidation) TextFieldNormal(this);
		else TextFieldError(this);
	}

    public void Reset()
    {
       isTextfieldError=false;
       AssignLocationToStart();
       SetDefaultText();
       TextFieldColorGray(this);
    }

    /// <summary>
    /// Keeps the localized prompt in Localization so that later comparisons can recognise it.
    /// </summary>
    private void AssignLocationToStart()
    {
        if (!string.IsNullOrEmpty(LocalizationForValidation.Trim()))
        {
            Localization = UITools.GetLocalizedCopy(LocalizationForValidation);
            Text = Localization;
            TextFieldColorGray(this);
        }
    }

    private void SetDefaultText()
    {
        if (!string.IsNullOrEmpty(defaultTexLocalizationKey.Trim()))
        {
            isTextfieldError = false;
            TextFieldNormal(this);
            Text = UITools.GetLocalizedCopy(defaultTexLocalizationKey);
        }
    }

    public string IgnoreLocalizationText()
    {
        if (Text != Localization)
        {
            return Text;
        }
        return string.Empty;
    }

    public override void Clear()
	{
		base.Clear();
	    SetDefaultText();
	}

    private string ValidateTextfield(UITextField field, string text, ref int insertionPoint)
    {
        status = GetValidatorStatus(text);
        return ValidateStatusTextfield(field, status, text);
    }

    private string ValidateStatusTextfield(UITextField field,StringValidatorStatus status,string text)
    {
        // Text equal to the prompt counts as an error even when the validator passes it.
        if (status == StringValidatorStatus.NamePassedValidation && text!=Localization)
        {
            if(hasFocus) OnTextFieldFocused(field);
            else TextFieldNormal(field);
            isTextfieldError = false;
        }
        else
        {
            TextFieldError(field);
            isTextfieldError = true;
        }
        // Returns the text unchanged, because validation only sets colours and the flag.
        return text;
    }

	private void TextFieldNormal(UITextField field)
	{
		foreach (Transform child in transform)
		{
			if (child.GetComponent<UIFlexibleContainer>())
			{
				child.GetComponent<UIFlexibleContainer>().SetColor(ColorSettings.Instance.GetColor<UITextField>(ColorType.TextFieldNormal));
			}
		}
	}

	private void TextFieldError(UITextField field)
	{
		foreach (Transform child in field.transform)
		{
			if (child.GetComponent<UIFlexibleContainer>())
			{
				child.GetComponent<UIFlexibleContainer>().SetColor(ColorSettings.Instance.GetColor<UITextField>(ColorType.TextFieldError));
			}
		}
	}


	private void OnTextFieldFocused(UITextField field)
	{
		// Clears the prompt so the user types into an empty field.
		if (field.Text == Localization) { field.Text = string.Empty; }
		foreach (Transform child in field.transform)
		{
			if (child.GetComponent<UIFlexibleContainer>())
			{
				child.GetComponent<UIFlexibleContainer>().SetColor(ColorSettings.Instance.GetColor<UITextField>(ColorType.TextFieldFocused));
			}
		}
        // The error colour overrides the focused colour while the last validation has not passed.
        if (status != StringValidatorStatus.NamePassedValidation)TextFieldError(field);
	}

    private void TextFieldNormalColor(UITextField field)
    {
        foreach (Transform child in field.transform)
        {
            if (child.GetComponent<SpriteText>())
            {
                child.GetComponent<SpriteText>().SetColor(Color.black);
            }
        }
    }

    private void TextFieldColorGray(UITextField field)
    {
        foreach (Transform child in field.transform)
        {
            if (child.GetComponent<SpriteText>())
            {
                child.GetComponent<SpriteText>().SetColor(Color.gray);
            }
        }
    }
}

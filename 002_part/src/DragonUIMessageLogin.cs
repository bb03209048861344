/*
 * Validates login usernames and reflects the result in the login message UI. Each edit of a text
 * field runs the username validator, hides or shows the continue button and maps the validator
 * status to one tooltip type. Tooltip text is fetched through a localization key, and the
 * wrong-length text has its {0} placeholder filled with 16.
 */
using System;
using UnityEngine;

[AddComponentMenu("UI/Message Login")]
public class DragonUIMessageLogin : UIMessageLogin
{
    /// <summary>
    /// Only StringValidatorStatus.OK counts as valid; every other status returns false.
    /// </summary>
    public override bool IsUsernameValid(string username)
    {
        return (UsernameValidator.Validate(username) == StringValidatorStatus.OK);
    }

    /// <summary>
    /// Returns the text unchanged, so typing is never altered or rejected here; the call only
    /// updates the continue button and the tooltip as side effects.
    /// </summary>
    protected override string ValidateTextField(UITextField field, string text, ref int insertionPoint)
    {
        StringValidatorStatus status;
        status = UsernameValidator.Validate(text);

        // Hide(false) shows the button, so it is visible only for an OK status and the player
        // cannot continue with a rejected name.
        if (status == StringValidatorStatus.OK)
        {
            continueButton.Hide(false);
        }
        else
        {
            continueButton.Hide(true);
        }

        DisplayAppropriateTooltip(status);
        return text;
    }

    private void DisplayAppropriateTooltip(StringValidatorStatus status)
    {
        // A status with no matching case leaves the current tooltip as it was.
        switch (status)
        {
            case StringValidatorStatus.OK:
                {
                    DisplayTooltip(TooltipType.NoError);
                    break;
                }
            case StringValidatorStatus.ALREADYEXISTS:
                {
                    DisplayTooltip(TooltipType.AlreadyExists);
                    break;
                }
            case StringValidatorStatus.EMPTY:
                {
                    DisplayTooltip(TooltipType.Empty);
                    break;
                }
            case StringValidatorStatus.HASINVILLEGALSYMBOLS:
                {
                    DisplayTooltip(TooltipType.InvallidSymbols);
                    break;
                }
            case StringValidatorStatus.HASTOOMANYNUMBERS:
            {
                DisplayTooltip(TooltipType.TooManyNumbers);
                break;
            }
            case StringValidatorStatus.WRONGLENGTH:
                {
                    DisplayTooltip(TooltipType.WrongLength);
                    break;
                }
            case StringValidatorStatus.STARTENDWITHWRONGCHARACRES:
                {
                    DisplayTooltip(TooltipType.BadStartEnd);
                    break;
                }
        }
    }

    protected override string GetDescriptionText(TooltipType type)
    {
        string description = String.Empty;
        string key = GetDescriptionLocalizationKey(type);
        description = UITools.GetLocalizedCopy(key);
        //Special case for max length
        if (type == TooltipType.WrongLength) {
            // Replace swaps every {0} in the localized copy, so the copy may use the placeholder
            // more than once.
            description = description.Replace("{0}", 16.ToString());
        }
        return description;
    }
}

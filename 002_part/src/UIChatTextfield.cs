/// <summary>
/// Validates chat input by handing the text to MessageValidator.Validate.
/// </summary>
public class UIChatTextfield : UITextfieldValidator 
{
    protected override StringValidatorStatus GetValidatorStatus(string text)
    {
        return MessageValidator.Validate(text);
    }
}

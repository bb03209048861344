/// <summary>
/// Validates guild descriptions with MessageValidator and inherits all field behaviour.
/// </summary>
public class UITextfieldValidatorForGuildDescription : UITextfieldValidator {

	protected override StringValidatorStatus GetValidatorStatus (string text)
	{
		return MessageValidator.Validate(text);
	}
}

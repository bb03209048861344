/// <summary>
/// Validates guild names with GuildNameValidator and inherits all field behaviour.
/// </summary>
public class UITextfieldValidatorForGuildName : UITextfieldValidator {

	protected override StringValidatorStatus GetValidatorStatus (string text)
	{
		return GuildNameValidator.Validate(text);
	}


}

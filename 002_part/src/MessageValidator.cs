/// <summary>
/// The rules of a written message (a chat line, a guild's description or a guild mail): some text
/// that is not only blanks, at most 140 characters.
/// </summary>
public static class MessageValidator
{
    public const int MAX_LENGTH = 140;

    public static StringValidatorStatus Validate(string message)
    {
        if (string.IsNullOrEmpty(message) || message.Trim().Length == 0)
        {
            return StringValidatorStatus.EMPTY;
        }
        if (message.Length > MAX_LENGTH)
        {
            return StringValidatorStatus.WRONGLENGTH;
        }
        return StringValidatorStatus.Valid;
    }
}

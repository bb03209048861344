/// <summary>
/// The rules of a guild's name: 3 to 20 characters of letters, digits, spaces, '_', '-' and '.'.
/// </summary>
public static class GuildNameValidator
{
    public const int MIN_LENGTH = 3;
    public const int MAX_LENGTH = 20;

    private const string ALLOWED_SYMBOLS = " _-.";

    /// <summary>
    /// The rules are checked in the order of the summary; the first one broken is answered.
    /// </summary>
    public static StringValidatorStatus Validate(string name)
    {
        if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
        {
            return StringValidatorStatus.EMPTY;
        }
        if (name.Length < MIN_LENGTH || name.Length > MAX_LENGTH)
        {
            return StringValidatorStatus.WRONGLENGTH;
        }
        foreach (char c in name)
        {
            if (!char.IsLetterOrDigit(c) && ALLOWED_SYMBOLS.IndexOf(c) < 0)
            {
                return StringValidatorStatus.HASINVILLEGALSYMBOLS;
            }
        }
        return StringValidatorStatus.Valid;
    }
}

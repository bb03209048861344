/// <summary>
/// The rules of a player's name. A name is 3 to 16 characters of letters, digits, spaces, '_',
/// '-' and '.', starts and ends with a letter or digit, has at most 4 digits, and holds no word of
/// CurseFilter's dictionaries (such a name is answered as taken).
/// </summary>
public static class UsernameValidator
{
    public const int MIN_LENGTH = 3;
    public const int MAX_LENGTH = 16;
    public const int MAX_DIGITS = 4;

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

        int digits = 0;
        foreach (char c in name)
        {
            if (char.IsDigit(c))
            {
                digits++;
            }
            else if (!char.IsLetter(c) && ALLOWED_SYMBOLS.IndexOf(c) < 0)
            {
                return StringValidatorStatus.HASINVILLEGALSYMBOLS;
            }
        }

        if (!char.IsLetterOrDigit(name[0]) || !char.IsLetterOrDigit(name[name.Length - 1]))
        {
            return StringValidatorStatus.STARTENDWITHWRONGCHARACRES;
        }
        if (digits > MAX_DIGITS)
        {
            return StringValidatorStatus.HASTOOMANYNUMBERS;
        }
        if (CurseFilter.HasBadWords(CurseFilter.removeExtraWhiteSpace(name)))
        {
            return StringValidatorStatus.ALREADYEXISTS;
        }
        return StringValidatorStatus.OK;
    }
}

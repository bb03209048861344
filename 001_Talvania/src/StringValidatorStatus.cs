/// <summary>
/// What a text validator answers.
/// </summary>
public enum StringValidatorStatus
{
    OK,
    /// <summary>
    /// The same answer as OK: the guild and chat validators and the text fields name it so.
    /// </summary>
    Valid = OK,
    NamePassedValidation = OK,
    EMPTY,
    WRONGLENGTH,
    HASINVILLEGALSYMBOLS,
    STARTENDWITHWRONGCHARACRES,
    HASTOOMANYNUMBERS,
    ALREADYEXISTS
}

/// <summary>
/// What a text validator answers.
/// </summary>
public enum StringValidatorStatus
{
    OK,
    Valid,
    NamePassedValidation,
    EMPTY,
    WRONGLENGTH,
    HASINVILLEGALSYMBOLS,
    STARTENDWITHWRONGCHARACRES,
    HASTOOMANYNUMBERS,
    ALREADYEXISTS
}

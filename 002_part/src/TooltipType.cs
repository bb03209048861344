/// <summary>
/// The tooltip shown under the user name field, one for each validation result.
/// </summary>
public enum TooltipType
{
	NoError,
	AlreadyExists,
	Empty,
	InvallidSymbols,
	TooManyNumbers,
	WrongLength,
	BadStartEnd
}

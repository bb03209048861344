/// <summary>
/// How the breeding window breeds. OnlyOne breeds the egg type given to the window; the default,
/// 0, is the ordinary breeding with the chosen essences, so OnlyOne is not 0.
/// </summary>
public enum BreedType
{
	OnlyOne = 1
}

/// <summary>
/// A tutorial sequence, which groups its steps and their UI configuration.
/// </summary>
public enum TutorialSequences
{
	SinglePlayer,
	DragonDen
}

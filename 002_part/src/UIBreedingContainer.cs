/// <summary>
/// The panels of the breeding window.
/// </summary>
public enum UIBreedingContainer
{
	Principal,
	SelectDragon,
	ImproveOdds
}

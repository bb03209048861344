/// <summary>
/// A tutorial sequence, which groups its steps and their UI configuration: one for each
/// UITutorialSequence*Config.
/// </summary>
public enum TutorialSequences
{
	SinglePlayer,
	DragonDen,
	Builder,
	Raid,
	DragonBreed,
	EggHatch,
	SummoningPortalBuild,
	GoToSingleplayer,
	StolenEgg,
	Customization
}

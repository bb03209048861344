/// <summary>
/// Whether an operation is available and, if not, why. Conditions list the failed cases; OK (0)
/// means nothing failed. The callers name some cases in more than one way; each group of names
/// is one value.
/// </summary>
public enum Availability
{
	OK = 0,
	Available = OK,
	Valid = OK,
	NONE = OK,
	AllowedToContinue = OK,

	NotEnoughResources,
	NOT_ENOUGH_RESOURCES = NotEnoughResources,
	INSUFFICIENT_RESOURCES = NotEnoughResources,
	NotEnoughPlayerResources = NotEnoughResources,
	EnoughEssences = NotEnoughResources,

	NotEnoughResourceToBuyResources,
	NotEnoughBuilders,
	UnitInUpgrade,
	IsBoosting,
	CancelBoost,
	InvalidTrapLocation,

	InvalidMessage,
	TextfieldValidationFail = InvalidMessage,

	SelectTwoDifferentDragons,
	FreeDragonNest,

	DragonsInCoolDown,
	DragonInCooldown = DragonsInCoolDown,
	NotEnoughTime = DragonsInCoolDown,

	BreedingNotInCooldown,
	IsHealing,

	SelectedDragonNotOptional,
	DragonDenIsActive = SelectedDragonNotOptional,

	NoOptionalDragonsExceptThatSelectedDragon,
	DragonDenMinDragons = NoOptionalDragonsExceptThatSelectedDragon,

	MaximumDragonsAlreadySelected,
	DragonDenMaxDragons = MaximumDragonsAlreadySelected,

	UserAlreadyAtEssenceLimit,
	CanNotExceedEssenceAmmount = UserAlreadyAtEssenceLimit,

	MaximumDragonTypeAlreadyReached,
	MaximumDragonLevelNotReached,
	NotEnoughDragonsRequiredToEvolve,

	ShieldInCooldown,
	MaximumTroopLevelReached,
	BootCampLevelTooLow
}

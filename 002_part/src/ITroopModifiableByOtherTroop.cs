/// <summary>
/// A troop that other troops on the battlefield make stronger while they are there (a dragon of a
/// family that boosts it, for example).
/// </summary>
public interface ITroopModifiableByOtherTroop
{
	void OnModifierTroopAdded();

	void OnModifierTroopRemoved();
}

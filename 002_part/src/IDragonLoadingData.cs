/// <summary>
/// A player's dragon as the dragon den and the raid selection read it.
/// </summary>
public interface IDragonLoadingData
{
	string Id { get; }

	DragonSubtype Subtype { get; }

	DragonFamily Family { get; }

	DragonType BaseType { get; }

	DragonType CurrentType { get; }

	int Level { get; }

	int Health { get; }

	bool IsSelectedForRaid { get; }
}

/// <summary>
/// The eggs of a raided kingdom: how many are still in its nests, and those snatched so far, in
/// the order they were taken.
/// </summary>
public class EggsInRaid
{
	private EggDataList snatchedEggs = new EggDataList();

	public int EggsInTownCount { get; private set; }

	public EggDataList SnatchedEggs
	{
		get { return snatchedEggs; }
	}

	/// <summary>
	/// A nest's egg; an empty nest (None or Invalid) adds nothing.
	/// </summary>
	public void Add(DragonType eggType)
	{
		if (eggType != DragonType.None && eggType != DragonType.Invalid)
		{
			EggsInTownCount++;
		}
	}

	/// <summary>
	/// The egg leaves the town with the attacker, marked with the nest it was taken from.
	/// </summary>
	public void Steal(DragonType eggType, string nestId)
	{
		EggsInTownCount--;
		snatchedEggs.EggsData.Add(new EggData(eggType, nestId));
	}
}

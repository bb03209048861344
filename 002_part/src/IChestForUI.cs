using System.Collections.Generic;

/// <summary>
/// A raid chest as the loot screen and the tracker read it: the resources it holds.
/// </summary>
public interface IChestForUI
{
	List<ResourceAmount> ChestResources { get; }
}

using System.Collections.Generic;

/// <summary>
/// What a building operation is checked against: the resource the player holds and the one it
/// costs, and how many builders there are and how many are busy.
/// </summary>
public class BuildingOperationConditions : OperationConditions
{
	public int playerResourceAmount;
	public int costResourceAmount;
	public int numberOfBuildingsUnderConstruction;
	public int numberOfBuilders;

	/// <summary>
	/// A builder must be free, then the resource must cover the cost.
	/// </summary>
	public override List<Availability> FailedAvailabilityCases
	{
		get
		{
			List<Availability> result = new List<Availability>();
			if (numberOfBuildingsUnderConstruction >= numberOfBuilders)
			{
				result.Add(Availability.NotEnoughBuilders);
			}

			if (playerResourceAmount < costResourceAmount)
			{
				result.Add(Availability.NotEnoughResources);
			}

			return result;
		}
	}
}

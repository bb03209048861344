using System.Collections.Generic;
using UnityEngine;

public abstract class BuildingHealthTransaction : Transaction
{
	/// <summary>
	/// IDTransactionComponent and ResourceBuildComponent write different keys ("id" and
	/// "centroid"), so they can share one table.
	/// </summary>
	public BuildingHealthTransaction(string elementId, float healthPercentage, ResourceAmountContainer amountsToSteal) : base()
	{
		this.AddComponent(new IDTransactionComponent(elementId));
		this.AddComponent(new HealthPercentageComponent(healthPercentage));
		this.AddComponent(new ResourceBuildComponent(amountsToSteal));
	}
}

public abstract class DestroyedBuildingTransaction : Transaction
{
	public DestroyedBuildingTransaction(string elementId) : base()
	{
		this.AddComponent(new ElementComponent(elementId));
	}
}

public abstract class RaidStartTransaction : Transaction
{
	protected RaidStartTransaction() : base()
	{}
}

public abstract class ReportStealResourcesTransaction : Transaction
{
	public ReportStealResourcesTransaction(int resource, int amount) : base()
	{
		// The numeric resource is turned into its name here, so the server receives a name rather
		// than an index.
		string resourceName = GlobalParams.Instance.GameInfo.GetResourceName(resource); 
		this.AddComponent(new ResourceTypeStolenComponet(resourceName));
		this.AddComponent(new ResourceAmountStolen(amount));
	}
}
	
public abstract class ReportUsedTroopsTransaction : Transaction
{
	public ReportUsedTroopsTransaction(string elementId, int numberOfTroopsUsed) : base()
	{
		this.AddComponent(new UniqueTransactionComponent(elementId));
		this.AddComponent(new NumberOfTroopsUsedComponent(numberOfTroopsUsed));
	}
}

public abstract class SinglePlayerStartTransaction : Transaction
{
	public SinglePlayerStartTransaction(int level) : base()
	{
		this.AddComponent(new SinglePlayerStarComponent(level));
	}
}

public abstract class StarWonTransaction : Transaction
{
	protected StarWonTransaction() : base()
	{}
}
	
public abstract class UpdateRaidHistoryTransaction : Transaction
{
	/// <summary>
	/// A null list throws in the loop; an empty list sends an empty resource container.
	/// </summary>
	public UpdateRaidHistoryTransaction(List<ResourceAmount> resourceAmount) : base()
	{
		this.AddComponent(new ResourceBuildComponent(this.GetResources(resourceAmount)));
	}

	private ResourceAmountContainer GetResources(List<ResourceAmount> resourceAmount)
	{
		ResourceAmountContainer container = new ResourceAmountContainer();

		foreach (ResourceAmount r in resourceAmount)
		{
			// SetAmount is applied per entry, so a repeated resource type is not summed by this
			// loop.
			container.SetAmount(r.resourceType, r.amount);
		}

		return container;
	}
}

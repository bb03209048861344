using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Something the player did that the server must learn: its Type and the data of its components.
/// A transaction with a UniqueTransactionComponent is unique: a newer one of the same Type and
/// element replaces it while both wait to be sent.
/// </summary>
public abstract class Transaction
{
	private const string TYPE_KEY = "type";
	private const string TIMESTAMP_KEY = "timestamp";

	private List<TransactionComponent> components = new List<TransactionComponent>();
	private int timestamp;

	protected Transaction()
	{
		timestamp = Helpers.GetCurrentTimeStamp();
	}

	public abstract int Type { get; }

	public string UniqueID { get; private set; }

	public bool IsUnique
	{
		get { return UniqueID != null; }
	}

	protected void AddComponent(TransactionComponent component)
	{
		components.Add(component);
		UniqueTransactionComponent unique = component as UniqueTransactionComponent;
		if (unique != null)
		{
			UniqueID = unique.ElementID;
		}
	}

	/// <summary>
	/// Runs once the transaction waits in the queue to be sent.
	/// </summary>
	public virtual void OnEnqueued()
	{
	}

	/// <summary>
	/// The type, the time it happened (seconds since 1970) and every component's entries.
	/// </summary>
	public System.Collections.Hashtable ToHashtable()
	{
		System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
		hashtable.Add(TYPE_KEY, Type);
		hashtable.Add(TIMESTAMP_KEY, timestamp);
		foreach (TransactionComponent component in components)
		{
			component.PopulateHashtable(hashtable);
		}
		return hashtable;
	}
}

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

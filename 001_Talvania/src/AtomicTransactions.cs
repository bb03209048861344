/*
 * Small components that each write their own entries into a transaction's Hashtable and give a
 * line of debug text; a Transaction adds them in its constructor and calls PopulateHashtable on
 * each when it builds the Hashtable it sends.
 */
using System.Collections;
using UnityEngine;

public class IDTransactionComponent : TransactionComponent
{
	private const string		ID_KEY = "id";

	public string ElementID { get; private set; }

	public IDTransactionComponent(string elementId)
	{
		this.ElementID = elementId;
	}

	/// <summary>
	/// Hashtable.Add throws if the key is already there, so one transaction can hold only one
	/// component that writes the id key.
	/// </summary>
	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(IDTransactionComponent.ID_KEY, this.ElementID);
	}

	public string GetDebugText()
	{
		return "unique element id=" + this.ElementID;
	}
}

public class RaidComponent : TransactionComponent
{
	public string	RaidID { get; private set; }

	public string	Content { get; private set; }

	public RaidComponent(string ID, string content)
	{
		this.RaidID = ID;
		this.Content = content;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add("replayId", this.RaidID);
		hashtable.Add("content", this.Content);
	}

	public string GetDebugText()
	{
		return "RaidID element id=" + this.RaidID + "\nContent: " + this.Content;
	}
}

public class ResourceBuildComponent : TransactionComponent
{
	private const string		RESOURCES_KEY = "centroid";

	public ResourceAmountContainer ResourceBuild { get; private set; }

	public ResourceBuildComponent(ResourceAmountContainer amountToSteal)
	{
		this.ResourceBuild = amountToSteal;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(ResourceBuildComponent.RESOURCES_KEY, this.ResourceBuild.ToArrayListCodified());
	}

	public string GetDebugText()
	{
		return "unique element resource=" + this.ResourceBuild;
	}
}

/// <summary>
/// Holds the same data as its base, but Transaction.AddComponent checks for this type and copies
/// ElementID into UniqueID, which marks the transaction as unique.
/// </summary>
public class UniqueTransactionComponent : IDTransactionComponent
{
	public UniqueTransactionComponent(string elementId) : base(elementId)
	{
	}
}

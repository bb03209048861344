using System.Collections;

/// <summary>
/// The name of the resource stolen in a raid.
/// </summary>
public class ResourceTypeStolenComponet : TransactionComponent
{
	private const string RESOURCE_TYPE_STOLEN_KEY = "resourceTypeStolen";

	private string resourceName;

	public ResourceTypeStolenComponet(string resourceName)
	{
		this.resourceName = resourceName;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(RESOURCE_TYPE_STOLEN_KEY, resourceName);
	}

	public string GetDebugText()
	{
		return "ResourceTypeStolen=" + resourceName;
	}
}

using System.Collections;

/// <summary>
/// What a breeding asks the server: the nest that gets the egg, the two parents, and the essence
/// spent for better odds with the bonus it gives.
/// </summary>
public class EggBreedingServiceData
{
	private const string NEST_ID = "nestID";
	private const string DRAGON_1_ID = "dragon1Id";
	private const string DRAGON_2_ID = "dragon2Id";
	private const string RESOURCE_AMOUNT = "resourceAmount";
	private const string BOUGHT_MISSING_RESOURCE = "boughtMissingResource";
	private const string BONUS = "bonus";

	public string nestID;

	private string dragon1Id;
	private string dragon2Id;
	private int resourceAmount;
	private bool boughtMissingResource;
	private int bonus;

	public void SetDragonsData(string dragon1Id, string dragon2Id)
	{
		this.dragon1Id = dragon1Id;
		this.dragon2Id = dragon2Id;
	}

	public void SetResourcesData(int resourceAmount, bool boughtMissingResource, int bonus)
	{
		this.resourceAmount = resourceAmount;
		this.boughtMissingResource = boughtMissingResource;
		this.bonus = bonus;
	}

	public Hashtable ToHashtable()
	{
		Hashtable table = new Hashtable();
		table.Add(NEST_ID, nestID);
		table.Add(DRAGON_1_ID, dragon1Id);
		table.Add(DRAGON_2_ID, dragon2Id);
		table.Add(RESOURCE_AMOUNT, resourceAmount);
		table.Add(BOUGHT_MISSING_RESOURCE, boughtMissingResource);
		table.Add(BONUS, bonus);
		return table;
	}
}

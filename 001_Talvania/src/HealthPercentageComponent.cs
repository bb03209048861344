using System.Collections;

/// <summary>
/// The health an element or a dragon is left with, as a percentage.
/// </summary>
public class HealthPercentageComponent : TransactionComponent
{
	private const string HEALTH_PERCENTAGE_KEY = "healthPercentage";

	private float healthPercentage;

	public HealthPercentageComponent(float healthPercentage)
	{
		this.healthPercentage = healthPercentage;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(HEALTH_PERCENTAGE_KEY, healthPercentage);
	}

	public string GetDebugText()
	{
		return "HealthPercentage=" + healthPercentage;
	}
}

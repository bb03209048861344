using System.Collections.Generic;

/// <summary>
/// The ranges and amounts the server uses for its own calculations, sent so the client computes
/// the same costs: time-gate skipping, resource purchases, shop fill percentages, the essences each
/// dragon type needs and the cost of changing rider.
/// </summary>
[System.Serializable]
public class CalculationParameters : IContainer
{
	[DataSource(DataSourceType.Backend)]
	public List<int> timeGateSkippingTimeRanges = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public List<int> timeGateSkippingResourceRanges = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public List<int> brightsteelResourceRanges = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public List<int> ironResourceRanges = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public List<int> lumberResourceRanges = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public List<int> amberResourceRanges = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public List<float> percentagesToFillResourcesInShop = new List<float>();

	[DataSource(DataSourceType.Backend)]
	public List<int> essencePerDragonType = new List<int>();

	[DataSource(DataSourceType.Backend)]
	public DragonResourceAmount riderFamilyChangeData = new DragonResourceAmount();

	public void OnDataPopulated()
	{
	}
}

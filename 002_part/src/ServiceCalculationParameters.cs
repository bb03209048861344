/*
 * Base for services whose responses carry calculation parameters. SetCalculationParameters assigns
 * each time-gate range, resource range, shop fill percentage, essence table and rider-change table
 * into the GlobalParams and DragonGlobalParams singletons. This replaces the values previously
 * held there for the rest of the game.
 */
using UnityEngine;


public abstract class ServiceCalculationParameters : ServiceBase
{
	protected ServiceCalculationParameters()
	{
	}

	/// <summary>
	/// Each field of parameters is read directly, so it must not be null.
	/// </summary>
	protected void SetCalculationParameters(CalculationParameters parameters)
	{
		GlobalParams.Instance.TimeGateSkippingTimeRanges = parameters.timeGateSkippingTimeRanges;
		GlobalParams.Instance.TimeGateSkippingResourceRanges = parameters.timeGateSkippingResourceRanges;

		DragonGlobalParams.Instance.BrightsteelResourceRanges = parameters.brightsteelResourceRanges;
		DragonGlobalParams.Instance.IronResourceRanges = parameters.ironResourceRanges;
		DragonGlobalParams.Instance.LumberResourceRanges = parameters.lumberResourceRanges;
		DragonGlobalParams.Instance.AmberResourceRanges = parameters.amberResourceRanges;

		GlobalParams.Instance.PercentagesToFillResourcesInShop = parameters.percentagesToFillResourcesInShop;
		DragonGlobalParams.Instance.dragonEssencesRequiredForType = parameters.essencePerDragonType;
		DragonGlobalParams.Instance.ResourceForSwitchRider = parameters.riderFamilyChangeData;
	}
}

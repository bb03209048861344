/*
 * Builds the content of a building information or upgrade window from a placed building.
 * ConvertToDescriptorData gathers the name, description, title, stat bars, upgrade time and cost,
 * required main-building level and a 3D preview into one descriptor. Refresh rebuilds only the
 * stat bars of ParentBuilding. The inherited windowType drives the helpers. In Upgrade mode,
 * titles and previews use the next level, and time and cost are filled; in other modes they stay
 * empty or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;

[AddComponentMenu("JALNERIX UI/Building Information")]
public class DragonUIBuildingInfo : UIBuildingInfo
{
	[SerializeField] protected string informationTitleKey;
	[SerializeField] protected string upgradeTitleKey;

	/// <summary>
	/// Subtypes whose title is only the building name, with no level number.
	/// </summary>
	private ReadOnlyCollection<BuildingSubtype> buildingsWithNoLevels = new ReadOnlyCollection<BuildingSubtype>(new[]
	{
		BuildingSubtype.GnomeChalet,
		BuildingSubtype.DragonDen,
		BuildingSubtype.BreedingTunnel,
	});

	protected override void Refresh()
	{
		if (ParentBuilding)
		{
			UIProgressIndicator.DescriptorData[] bars = GetStatBars(ParentBuilding).ToArray();
			SetUpBars(bars);
		}
	}

	protected override UIBuildingInfo.DescriptorData ConvertToDescriptorData(PlaceableBuildingBase building)
	{
		string description = Locator.ReadableNameProvider.GetBuildingDescription(building.BasicBuildingInfo.Subtype);
		string buildingName = Locator.ReadableNameProvider.GetBuildingNameForUI(building.BasicBuildingInfo.Subtype);
		string title = GetTitle(building);
		UIProgressIndicator.DescriptorData[] bars = GetStatBars(building).ToArray();
		string upgradeTime = GetUpgradeTime(building);
		ResourceAmount upgradeCost = GetUpgradeCost(building);
		// With no next level, the required main-building level falls back to 1.
		int requiredMainBuildingLevel = building.NextLevelExists ? building.BasicBuildingInfo.NextLevelData.MainBuildingLevelRequired : 1;
		GameObject preview = GetBuildingPreview(building);

		UIBuildingInfo.DescriptorData descriptorData = new UIBuildingInfo.DescriptorData(buildingName, title, description, bars, upgradeTime, upgradeCost, requiredMainBuildingLevel, preview);
		return descriptorData;
	}

	private string GetTitle(PlaceableBuildingBase building)
	{
		string completeTitle = string.Empty;
		// Example: a level 3 building shows 4 in an Upgrade window and 3 in any other window.
		int level = windowType == InfoWindowType.Upgrade ? building.BasicBuildingInfo.Level + 1 : building.BasicBuildingInfo.Level;
		string title = windowType == InfoWindowType.Upgrade ? upgradeTitleKey : informationTitleKey;
		string buildingName = Locator.ReadableNameProvider.GetBuildingNameForUI(building.BasicBuildingInfo.Subtype);

		// The cast back to BuildingSubtype is needed because Subtype is compared against the enum
		// list.
		if (buildingsWithNoLevels.Contains((BuildingSubtype)building.Subtype))
		{
			completeTitle = buildingName;
		}
		else
		{
			// The localized template's {name} and {num} placeholders are replaced, so a template
			// such as "{name} {num}" for a level 4 building named Farm gives "Farm 4".
			completeTitle = UITools.GetLocalizedCopy(title);
			completeTitle = completeTitle.Replace("{name}", buildingName);
			completeTitle = completeTitle.Replace("{num}", level.ToString());
		}

		return completeTitle;
	}

	private List<UIProgressIndicator.DescriptorData> GetStatBars(PlaceableBuildingBase building)
	{
		List<UIProgressIndicator.DescriptorData> list = new List<UIProgressIndicator.DescriptorData>();
		// Passes true for every window type except Info.
		List<StatUIData> statIndicators = building.GetRequiredStatIndicators(!(windowType == InfoWindowType.Info));

		foreach (StatUIData statData in statIndicators)
		{
			int iconId = GetIconID(building, statData.descriptor);
			string label = Locator.UIProvider.GetLabel(statData.descriptor);
			// Info windows pass -1 instead of the stat's next value.
			int nextValue = windowType != InfoWindowType.Info ? statData.nextValue : -1;
			UIProgressIndicator.DescriptorData data = new UIProgressIndicator.DescriptorData(label,
																							iconId,
																							statData.currentValue,
																							nextValue,
																							statData.maxValue,
																							statData.descriptor.type);
			list.Add(data);
		}

		return list;
	}
	
	private int GetIconID(PlaceableBuildingBase building, StatDescriptor descriptor)
	{
		// Production-speed icons depend on what the building produces. The descriptor id is
		// overwritten with the producer's resource type before the lookup, so such a stat needs a
		// PlaceableResourceProducer building.
		if (descriptor.type == StatDescriptor.Type.ProductionSpeed)
		{
			PlaceableResourceProducer producer = building as PlaceableResourceProducer;
			descriptor.id = producer.ProducedResourceType;
		}

		return Locator.UIProvider.GetIconID(descriptor);
	}

	public string GetUpgradeTime(PlaceableBuildingBase building)
	{
		string upgradeTime = string.Empty;
		if (building && windowType == InfoWindowType.Upgrade && building.NextLevelExists)
		{
			int upgradeTimeInSeconds = building.BasicBuildingInfo.NextLevelData.BuildTimeInSeconds;
			// A negative build time leaves the string empty.
			if (upgradeTimeInSeconds >= 0)
			{
				upgradeTime = UITools.SecondsToLocalizedString(upgradeTimeInSeconds, false);
			}
		}

		return upgradeTime;
	}

	public ResourceAmount GetUpgradeCost(PlaceableBuildingBase building)
	{
		// Any window other than Upgrade gets a null cost.
		ResourceAmount cost = windowType == InfoWindowType.Upgrade ? building.UpgradeCost : null;
		return cost;
	}

	public GameObject GetBuildingPreview(PlaceableBuildingBase building)
	{
		// Without a kingdom manager or its building models there is no preview, and null is
		// returned.
		if (MyKingdomManagerBase.Instance != null && MyKingdomManagerBase.Instance.OriginalBuidings != null)
		{
			// Uses the same level rule as the title: the next level in Upgrade mode.
			int level = windowType == InfoWindowType.Upgrade ? building.BasicBuildingInfo.Level + 1 : building.BasicBuildingInfo.Level;
			return MyKingdomManagerBase.Instance.OriginalBuidings.InstantiateBuildingModel(building.BasicBuildingInfo.Subtype, level, false);
		}

		return null;
	}
}

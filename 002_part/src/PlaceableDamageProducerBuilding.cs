/*
 * Adds a damage-per-second stat to the building's stat indicators. It compares current damage with
 * the highest level's damage and, on the upgrade screen, with the next level's damage too.
 */
using System.Collections.Generic;

public class PlaceableDamageProducerBuilding : PlaceableDefensiveBuilding
{
	public override List<StatUIData> GetRequiredStatIndicators(bool isForUpgradeScreen)
	{
		var list = base.GetRequiredStatIndicators(isForUpgradeScreen);
		list.Add(CreateDamageStatIndicator(isForUpgradeScreen));
		return list;
	}

    private StatUIData CreateDamageStatIndicator(bool isForUpgradeScreen)
    {
        var currentDamage = ((DragonBasicDamageProducerBuildingInfo)BasicInfo).InflictedDamagePerSecond;
		var maxLevelDamage = GetMaxLevelDamage();

        if (isForUpgradeScreen)
        {
			return new StatUIData (StatDescriptor.Type.Damage, currentDamage, GetNextLevelDamage(), maxLevelDamage);
		}

        return new StatUIData(StatDescriptor.Type.Damage, currentDamage, maxLevelDamage);
    }

    int GetMaxLevelDamage()
	{
		// The maximum is read at the highest level in the level data, not at the building's
		// current level.
		var currentLevel = BasicBuildingInfo.HighestLevelData.Level;
		return TownManager.Instance.OriginalBuidings.GetArmedBuildingDamagePerSecond(Subtype, currentLevel);
	}

	int GetNextLevelDamage()
	{
        if (NextLevelExists)
        {
			var nextLevel = BasicBuildingInfo.Level + 1;
			return TownManager.Instance.OriginalBuidings.GetArmedBuildingDamagePerSecond(Subtype, nextLevel);
		}
        // -1 marks that no next level exists.
        return -1;
	}
}

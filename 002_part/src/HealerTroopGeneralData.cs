using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Settings of a troop that heals its allies: its healing range and the stats of each level.
/// </summary>
public class HealerTroopGeneralData : TroopGeneralData
{
    [SerializeField] private int healRangeInTiles = 4;
    [SerializeField] private List<HealerTroopGeneralDataPerLevel> healerLevels = new List<HealerTroopGeneralDataPerLevel>();

    public int HealRangeInTiles { get { return healRangeInTiles; } }

    public override int LevelCount { get { return healerLevels.Count; } }

    public override TroopGeneralDataPerLevel GetDataForLevel(int level)
    {
        return GetFromList(healerLevels, level);
    }
}

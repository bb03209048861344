/*
 * Looks up firebreath damage in three steps: the entry for the dragon's base type, that entry's
 * settings for the current type, then the stats for the level. An unknown base type gives null
 * from Find, while a missing type or level logs a warning and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class FireBreathSettings : ScriptableObject {
    #region Editor Properties
    [SerializeField] List<FireBreathSettingsByTypes> fireBreathSettingsCollection;
    #endregion

    public int GetDamage(DragonType baseType, DragonType currentType, int level) {
        FireBreathSettingsByTypes byType = fireBreathSettingsCollection.Find(f => f.BaseType == baseType);
        FireBreathSettingsByType fireBreathSettings = byType.GetSettings(currentType);
        FireBreathSettingsByLevel levelSettings = fireBreathSettings.GetStats(level);
        return levelSettings.FireBreathDamage;
    }
}

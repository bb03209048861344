/*
 * Holds the per-level firebreath stats for one dragon type. GetStats returns the first entry whose
 * level matches, so duplicate levels after it are ignored. When no entry matches, it logs a
 * warning and returns null.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class FireBreathSettingsByType {

    #region Editor Properties
	[SerializeField] DragonType type;
	[SerializeField] List<FireBreathSettingsByLevel> stats;
    #endregion

    public DragonType Type { get { return type; } }

    public FireBreathSettingsByLevel GetStats(int level) {
        FireBreathSettingsByLevel stat = stats.Find(s => s.DragonLevel == level);
        if (stat == null) {
            Debug.LogWarning("Fire breath settings in type: " + type + " for level: "
            + level + " is null");
        }
        return stat;
    }
}

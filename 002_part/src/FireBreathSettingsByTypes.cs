/*
 * Groups the firebreath settings for each current dragon type under one base type. GetSettings
 * returns the first entry matching the requested type. When the type is absent, it logs a warning
 * and returns null.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class FireBreathSettingsByTypes {

    #region Editor Properties
    [SerializeField] DragonType baseType;
    [SerializeField] List<FireBreathSettingsByType> types;
    #endregion

    public DragonType BaseType { get { return baseType; } }

    public FireBreathSettingsByType GetSettings(DragonType type) {
        FireBreathSettingsByType stat = types.Find(t => t.Type == type);
        if (stat == null) {
            Debug.LogWarning("Fire breath settings in base type: " + baseType 
            + " for type: " + type + " is null");
        }
        return stat;
    }
}

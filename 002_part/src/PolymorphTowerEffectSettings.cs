/*
 * Settings holding the inspector-set morph prefab that the polymorph effect pools and spawns.
 */
using UnityEngine;

public class PolymorphTowerEffectSettings : ArmedBuildingEffectSettings
{
    [SerializeField]
    private MorphedElement sheepPrefab;

    public MorphedElement SheepPrefab
    {
        get { return sheepPrefab; }
    }
}

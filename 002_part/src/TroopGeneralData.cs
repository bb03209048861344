using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The model of a troop, with the settings of its type: subtype, preferred target, spawn sound and
/// the stats of each level. Level 1 is the first entry of the level list.
/// </summary>
public class TroopGeneralData : MonoBehaviour
{
    [SerializeField] private TroopSubtype subtype = TroopSubtype.Invalid;
    [SerializeField] private BuildingType preferredTargetBuilding = BuildingType.Defensive;
    [SerializeField] private AudioClip spawnSound;
    [SerializeField] private Transform shadow;
    [SerializeField] private List<AttackerTroopGeneralDataPerLevel> levels = new List<AttackerTroopGeneralDataPerLevel>();

    public TroopSubtype Subtype { get { return subtype; } }

    public BuildingType PreferredTargetBuilding { get { return preferredTargetBuilding; } }

    public virtual int LevelCount { get { return levels.Count; } }

    /// <summary>
    /// The level the player's troops of this type have reached, set when the data is handed out
    /// for the player's kingdom.
    /// </summary>
    public int Level { get; set; }

    public bool NextLevelExists { get { return Level < LevelCount; } }

    /// <summary>
    /// Levels beyond the list use the last entry, and levels below 1 the first.
    /// </summary>
    public virtual TroopGeneralDataPerLevel GetDataForLevel(int level)
    {
        return GetFromList(levels, level);
    }

    protected static T GetFromList<T>(List<T> list, int level) where T : class
    {
        if (list.Count == 0)
        {
            return null;
        }
        return list[Mathf.Clamp(level - 1, 0, list.Count - 1)];
    }

    public void PlaySpawnSound()
    {
        if (spawnSound != null)
        {
            MainConfigBase.Instance.PlayOneShotAudioClip(audio, spawnSound);
        }
    }

    /// <summary>
    /// Moves the shadow by an offset in height, for troops that fly above the ground.
    /// </summary>
    public void AdjustShadowYPosition(float yOffset)
    {
        if (shadow != null)
        {
            shadow.localPosition = shadow.localPosition + new Vector3(0, yOffset, 0);
        }
    }
}

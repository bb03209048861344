using UnityEngine;

/// <summary>
/// Inspector-set values of a raid on an enemy town: how long the countdown before the raid and the
/// raid itself last, and how much must be destroyed for the first star.
/// </summary>
public class EnemyTownManagerSettings : TownSettings
{
    [SerializeField]
    private float preRaidDurationInSeconds = 30f;
    [SerializeField]
    private float raidDurationInSeconds = 180f;
    [SerializeField]
    private int destructionPctForFirstStar = 50;

    public float PreRaidDurationInSeconds
    {
        get
        {
            return preRaidDurationInSeconds;
        }
    }

    public float RaidDurationInSeconds
    {
        get
        {
            return raidDurationInSeconds;
        }
    }

    public int DestructionPctForFirstStar
    {
        get
        {
            return destructionPctForFirstStar;
        }
    }
}

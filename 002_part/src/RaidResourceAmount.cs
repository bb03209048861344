using UnityEngine;

/// <summary>
/// One of the player's resources as a raid starts: the amount and, for the resources kept in
/// buildings, what the player's kingdom can hold of it.
/// </summary>
[System.Serializable]
public class RaidResourceAmount : DragonResourceAmount
{
    [SerializeField, DataSource(DataSourceType.External, optional = true, defaultValue = 0)]
    private int capacity;

    public int Capacity { get { return capacity; } }
}

using System;
using UnityEngine;

/// <summary>
/// A troop's stats at one level.
/// </summary>
[Serializable]
public class TroopGeneralDataPerLevel
{
    [SerializeField]
    private int hitPoints = 100;

    public int HitPoints { get { return hitPoints; } }
}

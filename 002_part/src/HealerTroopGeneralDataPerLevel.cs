using System;
using UnityEngine;

/// <summary>
/// A healer's stats at one level: its hit points and the health each cast gives back.
/// </summary>
[Serializable]
public class HealerTroopGeneralDataPerLevel : TroopGeneralDataPerLevel
{
    [SerializeField]
    private int healingPerCast = 10;

    public int HealingPerCast { get { return healingPerCast; } }
}

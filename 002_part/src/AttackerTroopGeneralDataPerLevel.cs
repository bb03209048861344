using System;
using UnityEngine;

/// <summary>
/// An attacking troop's stats at one level: its hit points and the damage of each attack.
/// </summary>
[Serializable]
public class AttackerTroopGeneralDataPerLevel : TroopGeneralDataPerLevel
{
    [SerializeField]
    private int damagePerAttack = 10;

    public int DamagePerAttack { get { return damagePerAttack; } }
}

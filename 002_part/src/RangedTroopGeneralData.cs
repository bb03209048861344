using UnityEngine;

/// <summary>
/// Settings of a troop that attacks from a distance.
/// </summary>
public class RangedTroopGeneralData : TroopGeneralData
{
    [SerializeField] private int attackRangeInTiles = 4;

    public int AttackRangeInTiles { get { return attackRangeInTiles; } }
}

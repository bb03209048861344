/*
 * Dwarven rifleman troop with a single rifleman ability. When that ability raises a critical hit,
 * the troop records it for replay and briefly shows a critical indicator on its HUD unit.
 */
using UnityEngine;
using System.Collections.Generic;

public class DwarvenRiflemanAtEnemyKingdom : GroundTroopAtEnemyKingdom
{
    [SerializeField] private DwarvenRiflemanAbility attackAbility = new DwarvenRiflemanAbility();
    /// <summary>
    /// Seconds the critical-hit message stays on the HUD.
    /// </summary>
    [SerializeField] private float criticalHitUIIndicatorDuration = 0.7f;

    public override TroopAbilityType AbilityType { get { return TroopAbilityType.MELEE_ATTACK; } }

    public override GroundTroopAbility ActiveAbility { get { return attackAbility; } }

    protected override List<GroundTroopAbility> AllAbilities
    {
        get
        {
            List<GroundTroopAbility> all = new List<GroundTroopAbility>();
            all.Add(attackAbility);
            return all;
        }
    }

    public override void OnLoaded(ITroopAtEnemyKingdomLoadingData loadingData, Transform parent, Vector3 initialPosition)
    {
        base.OnLoaded(loadingData,parent,initialPosition);
        // Subscribed after base loading, which has already initialized the ability with this
        // troop.
        attackAbility.CriticalHitCasted += ShowCriticalHitMessage;
    }

    private void ShowCriticalHitMessage()
    {
        if (EnemyTownManager.Instance != null) // UNIT_TEST
        {
            EnemyTownManager.Instance.ReplayEventRecorder.RecordShowCriticalMessage(ID);
            HudUnit.ShowMessage(TroopMessageType.CRITICAL, criticalHitUIIndicatorDuration);
        }
    }
}

/*
 * Unit placement for dragon attacks: the active unit is the one selected in the attack units bar,
 * placement is off in dragon manual mode or before the town loads, and an invalid spawn point
 * plays a warning sound.
 */
using UnityEngine;

public class DragonPlaceUnitHelper : PlaceUnitHelper
{
    [SerializeField]
    private AudioClip wrongSpawnSound;

    public override SpawnableUnitInfo ActiveUnitInfo
    {
        get
        {
            return UIHudAttackUnitsBar.Instance.Selected;
        }
    }

    protected override bool IsEnabled
    {
        get
        {
            return !EnemyKingdomManager.Instance.IsInDragonManualMode && TownManager.Instance.IsTownLoaded;
        }
    }

    protected override void OnTriedInvalidSpawnPoint(SpawnableUnitInfo activeUnit, SpawnPointValidation result)
    {
        base.OnTriedInvalidSpawnPoint(activeUnit, result);
        UIBase uiBase = Locator.UIForTown as UIBase;
        // The UI's current audio is stopped first so the warning clip plays alone.
        uiBase.audio.Stop();
        uiBase.SoundPlayer.PlayClip(wrongSpawnSound);
    }
}

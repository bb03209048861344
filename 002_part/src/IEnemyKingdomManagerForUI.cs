using System;

/// <summary>
/// The raid as the attack units bar sees it: its dragons, the one selected, and riding it.
/// </summary>
public interface IEnemyKingdomManagerForUI
{
    event Action<bool> BattleFinished;

    event Action<IDragonAtEnemyKingdomForUI> DragonCreated;

    event Action<IDragonAtEnemyKingdomForUI> DragonSelected;

    event Action SelectedDragonDead;

    IDragonAtEnemyKingdomForUI SelectedDragonForUI { get; set; }

    void TryEnterDragonManualMode();
}

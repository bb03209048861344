using UnityEngine;

/// <summary>
/// The inputs while the player rides a dragon in a raid: the movement steers the dragon, command 1
/// breathes fire while held, command 2 casts the spell and command 3 rides the next dragon. The
/// tutorial may turn each of them off.
/// </summary>
public class DragonActionsController : ActionsController
{
    public bool IsFirebreathDisabledForTutorial { get; set; }

    public bool IsSpellDisabledForTutorial { get; set; }

    public bool IsJoystickDisabledForTutorial { get; set; }

    private DragonAtEnemyKingdom RiddenDragon
    {
        get
        {
            EnemyKingdomManager manager = EnemyKingdomManager.Instance;
            if (manager == null || !manager.IsInDragonManualMode || !manager.SelectedDragonIsAlive)
            {
                return null;
            }
            return manager.SelectedDragon;
        }
    }

    public override void Move(Vector3 direction)
    {
        DragonAtEnemyKingdom dragon = RiddenDragon;
        if (dragon != null)
        {
            dragon.Movement.ManualMovementBasicData.InputDirection = IsJoystickDisabledForTutorial ? Vector3.zero : direction;
        }
    }

    public override void OnCommandStarted(int command)
    {
        DragonAtEnemyKingdom dragon = RiddenDragon;
        if (dragon == null)
        {
            return;
        }
        switch (command)
        {
            case 1:
                if (!IsFirebreathDisabledForTutorial)
                {
                    dragon.TryToStartManualAttack(DragonSkillType.Firebreath);
                }
                break;
            case 2:
                if (!IsSpellDisabledForTutorial)
                {
                    dragon.TryToStartManualAttack(DragonSkillType.Spell);
                }
                break;
            case 3:
                EnemyKingdomManager.Instance.RideNextDragon();
                break;
        }
    }

    public override void OnCommandEnded(int command)
    {
        DragonAtEnemyKingdom dragon = RiddenDragon;
        if (dragon != null && command == 1)
        {
            dragon.SkillsForGameplay.DeactivateSkill(DragonSkillType.Firebreath);
        }
    }
}

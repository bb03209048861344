using UnityEngine;

/// <summary>
/// Base of the raids on another player's kingdom. Before the raid a countdown runs, in which the
/// player may look for another enemy; the raid starts when it ends or when the first unit is
/// placed.
/// </summary>
public abstract class PVPKingdomManagerBase : EnemyKingdomManager
{
    private float preRaidStartTime = -1;

    public override bool IsSingleplayerRaid
    {
        get { return false; }
    }

    /// <summary>
    /// Seconds left of the countdown before the raid; 0 once it is over.
    /// </summary>
    public float TimeLeftPreRaid
    {
        get
        {
            if (CurrentState != AttackState.PreRaid)
            {
                return 0;
            }
            return Mathf.Max(0, Settings.PreRaidDurationInSeconds - (Time.time - preRaidStartTime));
        }
    }

    protected override void Update()
    {
        base.Update();
        if (CurrentState == AttackState.PreRaid && TimeLeftPreRaid <= 0)
        {
            StartRaid();
        }
    }

    protected override void OnTownReadyForRaid()
    {
        preRaidStartTime = Time.time;
        CurrentState = AttackState.PreRaid;
    }

    /// <summary>
    /// While the countdown runs, and if the player can pay for it, another enemy is looked for and
    /// loaded instead of this one.
    /// </summary>
    public override void ChangeEnemy()
    {
        if (CurrentState != AttackState.PreRaid || !HasResourcesForChangeTown())
        {
            return;
        }
        CurrentState = AttackState.Idle;
        gameObject.AddComponent<GetEnemyKingdomScreen>();
    }
}

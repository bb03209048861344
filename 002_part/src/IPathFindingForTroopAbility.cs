/// <summary>
/// The path finding of a ground troop as its abilities use it.
/// </summary>
public interface IPathFindingForTroopAbility
{
    float OriginalStoppingDistance { get; }

    float StoppingDistance { set; }

    bool HasReachedTarget { get; }

    /// <summary>
    /// The wall standing in the way of the troop, or null.
    /// </summary>
    AttackableElement CurrentBlockingWall { get; }

    void GoTowardTarget(AttackableElement target);

    void Stop(bool canAttack);
}

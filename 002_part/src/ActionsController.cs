using UnityEngine;

/// <summary>
/// What the player's inputs do in a game mode: a movement direction and three commands, each
/// started, held and ended.
/// </summary>
public abstract class ActionsController
{
    public abstract void Move(Vector3 direction);

    /// <summary>
    /// The command is 1, 2 or 3.
    /// </summary>
    public abstract void OnCommandStarted(int command);

    public abstract void OnCommandEnded(int command);
}

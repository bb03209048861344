using System;

/// <summary>
/// Checks a goal that the player is given.
/// </summary>
[Serializable]
public class GoalValidator
{
}

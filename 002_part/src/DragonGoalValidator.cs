/*
 * Serializable subclass of GoalValidator that adds no members of its own.
 */
using System;

[Serializable]
public class DragonGoalValidator : GoalValidator
{
}

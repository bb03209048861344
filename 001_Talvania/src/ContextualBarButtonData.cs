using System;

/// <summary>
/// A button of the contextual bar of a selected element: its type and, for a paid action, its cost.
/// </summary>
[Serializable]
public abstract class ContextualBarButtonData
{
    public ResourceAmount cost;

    public abstract int Type { get; }
}

using System;
using UnityEngine;

/// <summary>
/// A slot of a dynamic list. It shows one item content at a time and reports its index when enabled.
/// </summary>
public interface IItemContainer
{
    event Action<int> EnableDelegate;

    GameObject GameObject { get; }

    IItemContent Content { get; }

    void Show(IItemContent content);

    void Hide();
}

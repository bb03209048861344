using UnityEngine;

/// <summary>
/// The attacker behind a hit, as the victim sees it.
/// </summary>
public interface IDamageProducer
{
    string Name { get; }

    Vector3 Position { get; }
}

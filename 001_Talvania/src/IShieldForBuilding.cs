using UnityEngine;

/// <summary>
/// A shield that protects buildings around it: it takes the hits and disables of the attackers it
/// has effect on, and projectiles hit its surface.
/// </summary>
public interface IShieldForBuilding
{
    bool HasEffectForAttacker(IDamageProducer attacker);

    void AbsorbDamage(int amount, IDamageProducer attacker);

    void AbsorbDisability(float duration);

    Vector3 GetIntersectionShieldPosition(Vector3 targetPosition, Vector3 attackerPosition);
}

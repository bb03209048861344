using UnityEngine;

/// <summary>
/// Settings shared by the troops that have one ability: the animation played while performing it.
/// </summary>
public class TroopAbilitySettings : ScriptableObject
{
    [SerializeField]
    private string abilityAnimName = "attack";

    public string AbilityAnimName { get { return abilityAnimName; } }
}

/*
 * Troop description type for replays that adds nothing to TroopInstanceDescriptions.
 */
using UnityEngine;

public class ReplayTroopsDescription : TroopInstanceDescriptions
{
}

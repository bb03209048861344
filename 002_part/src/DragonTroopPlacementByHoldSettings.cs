/// <summary>
/// Troop hold-placement settings for the dragon game, adding nothing to the base settings.
/// </summary>
public class DragonTroopPlacementByHoldSettings : TroopPlacementByHoldSettings
{
}

/// <summary>
/// Booster building that inherits all defensive behaviour unchanged.
/// </summary>
public class PlaceableBoosterBuilding : PlaceableDefensiveBuilding
{
}

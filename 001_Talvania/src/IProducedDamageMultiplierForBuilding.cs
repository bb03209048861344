/// <summary>
/// Raises the damage a building produces: a multiplier of 1.25 makes it 25% stronger.
/// </summary>
public interface IProducedDamageMultiplierForBuilding
{
    float Multiplier { get; }
}

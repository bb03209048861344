/// <summary>
/// Immutable inclusive roll range tied to a dragon type; DragonBreedingShared picks the type whose
/// MinValue &lt;= roll &lt;= MaxValue.
/// </summary>
public class DragonBreedingRange
{
    private int minValue;

    private int maxValue;

    private DragonType dragonType = DragonType.Invalid;

    public int MinValue => minValue;

    public int MaxValue => maxValue;

    public DragonType DragonType => dragonType;

    public DragonBreedingRange(DragonType type, int minValue, int maxValue)
    {
        dragonType = type;
        this.minValue = minValue;
        this.maxValue = maxValue;
    }
}

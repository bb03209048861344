/// <summary>
/// One stat of a building as its info window shows it: the stat, its value now, at the next level
/// (-1 when not shown) and at the highest level.
/// </summary>
public class StatUIData
{
    public StatDescriptor descriptor;
    public int currentValue;
    public int nextValue;
    public int maxValue;

    public StatUIData(StatDescriptor.Type type, int currentValue, int nextValue, int maxValue)
    {
        this.descriptor = new StatDescriptor();
        this.descriptor.type = type;
        this.currentValue = currentValue;
        this.nextValue = nextValue;
        this.maxValue = maxValue;
    }

    public StatUIData(StatDescriptor.Type type, int currentValue, int maxValue)
        : this(type, currentValue, -1, maxValue)
    {
    }
}

/// <summary>
/// Transaction with a unique-transaction component keyed by the dragon id and a health percentage
/// component; type code 21.
/// </summary>
public class DragonHealthTransaction : Transaction
{
    public DragonHealthTransaction(string dragonID, float healthPercentage)
    {
        AddComponent(new UniqueTransactionComponent(dragonID));
        AddComponent(new HealthPercentageComponent(healthPercentage));
    }

    public override int Type
    {
        get
        {
            return 21;
        }
    }
}

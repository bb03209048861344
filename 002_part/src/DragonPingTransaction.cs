/// <summary>
/// Ping transaction with only the base's components; type code 13.
/// </summary>
public class DragonPingTransaction : PingTransaction
{
    public DragonPingTransaction() : base()
    {
    }

    public override int Type
    {
        get
        {
            return 13;
        }
    }
}

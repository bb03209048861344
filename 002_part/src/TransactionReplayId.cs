/// <summary>
/// Transaction carrying a raid id and content in one RaidComponent; type code 49.
/// </summary>
public class TransactionReplayId : Transaction
{
    public TransactionReplayId(string raidID, string content)
    {
        AddComponent(new RaidComponent(raidID, content));
    }

    public override int Type
    {
        get
        {
            return 49;
        }
    }
}

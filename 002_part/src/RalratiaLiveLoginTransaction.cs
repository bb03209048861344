/// <summary>
/// Transaction carrying one RalratiaIDComponent built from the given id; type code 19.
/// </summary>
public class RalratiaLiveLoginTransaction : Transaction
{
    public RalratiaLiveLoginTransaction(string ralratiaID)
    {
        AddComponent(new RalratiaIDComponent(ralratiaID));
    }

    public override int Type
    {
        get
        {
            return 19;
        }
    }
}

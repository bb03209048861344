/// <summary>
/// Claim-hard-currency transaction that adds a HardCurrencyMessageComponent for the given message
/// id; type code 44.
/// </summary>
public class DragonClaimHardCurrencyTransaction : ClaimHardCurrencyTransaction
{
    public DragonClaimHardCurrencyTransaction(string messageId)
    {
        AddComponent(new HardCurrencyMessageComponent(messageId));
    }

    public override int Type
    {
        get
        {
            return 44;
        }
    }
}

/// <summary>
/// Used-troops report that turns the int into its TroopSubtype name for the base, or into digits if
/// the value is undefined; type code 25.
/// </summary>
public class DragonReportUsedTroopsTransaction : ReportUsedTroopsTransaction
{
    public DragonReportUsedTroopsTransaction(int elementId, int numberOfTroopsUsed)
        : base(((TroopSubtype)elementId).ToString(), numberOfTroopsUsed)
    {
    }

    public override int Type
    {
        get
        {
            return 25;
        }
    }
}

/// <summary>
/// A troop type as the interface shows it: its data and the level the player's troops of that
/// type have reached.
/// </summary>
public class UITroopData
{
    public UITroopData(TroopGeneralData troop)
    {
        Data = troop;
        Level = MyKingdomManagerBase.Instance.TroopInstanceDescriptions.GetLevel((int)troop.Subtype);
    }

    public TroopGeneralData Data { get; private set; }
    public int Level { get; private set; }
}

/// <summary>
/// Transaction carrying a DragonFamily value in a FamilyComponent; type code 18.
/// </summary>
public class SetRiderFamilyTransaction : Transaction
{
    public SetRiderFamilyTransaction(DragonFamily family)
    {
        AddComponent(new FamilyComponent(family));
    }

    public override int Type
    {
        get
        {
            return 18;
        }
    }
}

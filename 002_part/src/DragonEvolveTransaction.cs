/// <summary>
/// Transaction that names one dragon by id and puts the list of material dragon ids in a second
/// component; type code 48.
/// </summary>
public class DragonEvolveTransaction : Transaction
{
    public DragonEvolveTransaction(string dragonID, string[] materialDragonIds)
    {
        AddComponent(new DragonIDComponet(dragonID));
        AddComponent(new DragonIDListComponent(materialDragonIds));
    }

    public override int Type
    {
        get
        {
            return 48;
        }
    }
}

using System.Collections.Generic;

/// <summary>
/// The chest a won raid on a player gives, as the server sends it: the resources it holds.
/// </summary>
[System.Serializable]
public class RaidChestContainer : IContainer, IChestForUI
{
    [DataSource(DataSourceType.External, optional = true)]
    public DragonResourceAmountList resources = new DragonResourceAmountList();

    public List<ResourceAmount> ChestResources
    {
        get { return resources.list.ConvertAll<ResourceAmount>(r => r.GetResourceAmount()); }
    }

    public void OnDataPopulated()
    {
    }
}

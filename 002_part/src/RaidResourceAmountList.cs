using System.Collections.Generic;

/// <summary>
/// The player's resources as a raid starts, as the server sends them.
/// </summary>
[System.Serializable]
public class RaidResourceAmountList : IContainer
{
    [DataSource(DataSourceType.External)]
    public List<RaidResourceAmount> list = new List<RaidResourceAmount>();

    public void OnDataPopulated()
    {
    }
}

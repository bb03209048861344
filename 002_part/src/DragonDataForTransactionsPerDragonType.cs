/*
 * Holds the per-level stats list for one dragon type. Stats returns the stored list itself, so
 * callers share it and any change they make is visible here.
 */
using System.Collections.Generic;

[System.Serializable]
public class DragonDataForTransactionsPerDragonType : IContainer
{
    [DataSource(DataSourceType.External,defaultValue=DragonType.Invalid)]
    [UnityEngine.SerializeField]
    private DragonType type;

    [DataSource(DataSourceType.External)]
	private List<DragonDataForTransactionsPerLevel> stats = new List<DragonDataForTransactionsPerLevel>();

    public DragonDataForTransactionsPerDragonType() { }

    public DragonType Type { get { return type; } }
    public List<DragonDataForTransactionsPerLevel> Stats { get { return stats; } }

    public void OnDataPopulated()
    {
    }
}

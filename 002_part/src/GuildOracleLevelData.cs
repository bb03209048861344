/*
 * Level data adding a gizmo request cooldown; the initializer is 1000 while the data source
 * default is int.MaxValue.
 */
using System;

[Serializable]
public class GuildOracleLevelData : BuildingLevelData
{

    [DataSource(DataSourceType.General, defaultValue = int.MaxValue)]
    [UnityEngine.SerializeField]
    protected int askForGizmoCooldown = 1000;

    public int AskForGizmoCooldown
    {
        get
        {
            return this.askForGizmoCooldown;
        }
    }

}

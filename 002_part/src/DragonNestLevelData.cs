/*
 * Level data adding an egg steal probability whose data source default is 100; the getter only
 * reads it.
 */
using System;

[Serializable]
public class DragonNestLevelData : BuildingLevelData
{

    [DataSource(DataSourceType.General, defaultValue = 100)]
    [UnityEngine.SerializeField]
    protected int eggStealProbability0to100;

    public int EggStealProbability0to100
    {
        get
        {
            return eggStealProbability0to100;
        }
    }



}

/*
 * Holds file-loaded data for one special package. After population, OnDataPopulated reduces the
 * conditions list to a single StarterSession, which SpecialPackage then reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpecialPackageContainer : IContainer
{
    [DataSource(DataSourceType.File, defaultValue = "", optional = true)]
    [SerializeField]
    public string id;
    [DataSource(DataSourceType.File, defaultValue = "", optional = true)]
    [SerializeField]
    public string name;

    [DataSource(DataSourceType.File, defaultValue = SpecialPackageImageType.OpenChest, optional = true)]
    [SerializeField]
    public SpecialPackageImageType type;

    [DataSource(DataSourceType.File, defaultValue = 0, optional = true)]
    [SerializeField]
    public int discount;

    [DataSource(DataSourceType.File, defaultValue = 0, optional = true)]
    [SerializeField]
    public int duration;

    [DataSource(DataSourceType.File, optional = true)]
    [SerializeField]
    public DragonResourceAmountList content = new DragonResourceAmountList();

    [DataSource(DataSourceType.File, optional = true)]
    [SerializeField]
    public List<ConditionSpecialPackage> conditions = new List<ConditionSpecialPackage>();

    public int StarterSession { get; private set; }

    public void OnDataPopulated()
    {
        // Reset first so a repeated population doesn't keep an old value; -1 remains when no
        // condition is active.
        StarterSession = -1;
        // FindAll never returns null, so Count decides. Active conditions with sessions 5 and 2
        // sort to 2, 5, giving StarterSession 2.
        List<ConditionSpecialPackage> activeConditions = conditions.FindAll(c => c.isActive == true);

        if (activeConditions != null && activeConditions.Count > 0)
        {
            activeConditions.Sort((x, y) => x.starterSession.CompareTo(y.starterSession));
            ConditionSpecialPackage firstCondition = activeConditions[0];
            StarterSession = firstCondition.starterSession;
        }
    }
}

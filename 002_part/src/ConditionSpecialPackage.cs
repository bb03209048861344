/*
 * One file-loaded condition for a special package: a starting session number and an active flag,
 * defaulting to 0 and false.
 */
using UnityEngine;

public class ConditionSpecialPackage : IContainer
{
    [DataSource(DataSourceType.File, defaultValue = 0, optional = true)]
    [SerializeField]
    public int starterSession;

    [DataSource(DataSourceType.File, defaultValue = false, optional = true)]
    [SerializeField]
    public bool isActive;

    public void OnDataPopulated()
    {
    }
}

/*
 * Project config holding the default building data and the dragon flight height, which is 10
 * unless set in the Inspector.
 */
using UnityEngine;

public class MainConfig : MainConfigBase 
{

	[SerializeField]
	private DefaultBuildingData defaultBuildingData;

    [SerializeField]
    private float dragonFlightHeight = 10f;

	public DefaultBuildingData DefaultBuildingData { get { return defaultBuildingData; } }

    public float DragonFlightHeight
    {
        get { return dragonFlightHeight; }
    }

    #region Get Instance

    /// <summary>
    /// Hides the base Instance; yields null when the base instance is not a MainConfig.
    /// </summary>
    public static new MainConfig Instance
    {
        get
        {
            return MainConfigBase.Instance as MainConfig;
        }
    }
    #endregion
}

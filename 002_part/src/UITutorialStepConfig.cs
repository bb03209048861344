using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the UI tutorial step.
/// </summary>
public class UITutorialStepConfig : ScriptableObject
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialStepConfig";
	#region Members
    #region SerializeFields
	[SerializeField]
	private List<UITutorialSequenceConfigBase> secuencesCollections;
    #endregion SerializeFields
    #endregion Members

    #region Methods
    private static UITutorialStepConfig instance;

    /// <summary>
    /// Loaded lazily from Resources by ASSET_NAME. If the asset is missing, this returns null and
    /// retries the load on every access.
    /// </summary>
    public static UITutorialStepConfig Instance
    {
        get {
            if (instance == null)
            {
                instance = Resources.Load(ASSET_NAME) as UITutorialStepConfig;
            }
            return instance;
        }
    }

    /// <summary>
    /// Gets the steps config.
    /// </summary>
    /// <returns>The steps config.</returns>
    /// <param name="sequence">Sequence.</param>
    /// <param name="step">Step.</param>
    public UITutorialStepDescriptor GetStepsConfig(TutorialSequences sequence, string step)
	{
		var config = secuencesCollections.Find(se => se.Sequence == sequence);
		if(config != null)
		{
			// Step names are compared with string equality, so the match is exact and
			// case-sensitive.
			return config.StepsCollections.Find(st => st.Step == step);
		}
		return null;
	}
    #endregion Methods
}

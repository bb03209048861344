using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the ui tutorial sequence customization.
/// </summary>
public class UITutorialSequenceCustomizationConfig : UITutorialSequenceConfigBase
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialSequenceCustomizationConfig";
}

using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the ui tutorial sequence builder.
/// </summary>
public class UITutorialSequenceBuilderConfig : UITutorialSequenceConfigBase
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialSequenceBuilderConfig";
}

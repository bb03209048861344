using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the ui tutorial sequence go to singleplayer.
/// </summary>
public class UITutorialSequenceGoToSingleplayerConfig : UITutorialSequenceConfigBase
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialSequenceGoToSingleplayerConfig";
}

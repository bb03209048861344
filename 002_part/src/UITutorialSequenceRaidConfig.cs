using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the ui tutorial sequence raid.
/// </summary>
public class UITutorialSequenceRaidConfig : UITutorialSequenceConfigBase
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialSequenceRaidConfig";
}

using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the ui tutorial sequence summoning portal build.
/// </summary>
public class UITutorialSequenceSummoningPortalBuildConfig : UITutorialSequenceConfigBase
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialSequenceSummoningPortalBuildConfig";
}

using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration the ui tutorial sequence dragon den.
/// </summary>
public class UITutorialSequenceDragonDenConfig : UITutorialSequenceConfigBase
{
	/// <summary>
	/// The name of the asset configuration.
	/// </summary>
	public const string ASSET_NAME = "UITutorialSequenceDragonDenConfig";
}

using System;

/// <summary>
/// The two scenes that make up a town: the scene with the town's scripts and the scene with its
/// scenery (the non-gameplay elements).
/// </summary>
[Serializable]
public class TownSceneNames
{
	public string scripts;
	public string nonGameplayElements;
}

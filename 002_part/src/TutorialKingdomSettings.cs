using System;
using UnityEngine;

/// <summary>
/// What the player may not do with the camera of a tutorial kingdom, set in the inspector. The
/// tutorial camera controllers add these blocks to their own rules.
/// </summary>
[Serializable]
public class TutorialKingdomSettings
{
	[SerializeField]
	private bool blockPan;
	[SerializeField]
	private bool blockZoom;
	[SerializeField]
	private bool blockRotate;

	public bool BlockPan
	{
		get { return blockPan; }
	}

	public bool BlockZoom
	{
		get { return blockZoom; }
	}

	public bool BlockRotate
	{
		get { return blockRotate; }
	}
}

using System;
using UnityEngine;

/// <summary>
/// The signal that a tutorial highlight shows (an arrow, a hand): its kind, and where and how big
/// it is shown next to the highlighted element.
/// </summary>
[Serializable]
public class HighLightSignal
{
	[SerializeField]
	private HighLightSignalType type;
	[SerializeField]
	private Vector3 offsetPosition = Vector3.zero;
	[SerializeField]
	private Vector3 scale = Vector3.one;

	public HighLightSignalType Type
	{
		get { return type; }
	}

	public Vector3 OffsetPosition
	{
		get { return offsetPosition; }
	}

	public Vector3 Scale
	{
		get { return scale; }
	}
}

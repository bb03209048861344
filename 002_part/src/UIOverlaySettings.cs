using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Represents the class of ui overlay tutorial settings.
/// </summary>
[Serializable]
public class UIOverlaySettings
{
	#region Fields
	[SerializeField]
	private bool isOverlay3D;
	/// <summary>
	/// Independent of isOverlay3D and transparentOverlay; no combination of the three is rejected
	/// here.
	/// </summary>
	[SerializeField]
	private bool isVisibleOverlay;
	[SerializeField]
	private bool transparentOverlay;
	/// <summary>
	/// Stays at the origin unless set in the inspector.
	/// </summary>
	[SerializeField]
	private Vector3 positionOverlay = Vector3.zero;
	#endregion Fields

	#region Properties
	/// <summary>
	/// Gets a value indicating whether this instance is overlay 3 d.
	/// </summary>
	public bool IsOverlay3D 
	{
		get
		{
			return this.isOverlay3D;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is visible overlay.
	/// </summary>
	public bool IsVisibleOverlay 
	{
		get
		{
			return this.isVisibleOverlay;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance transparent overlay.
	/// </summary>
	public bool TransparentOverlay 
	{
		get
		{
			return this.transparentOverlay;
		}
	}
	
	/// <summary>
	/// Gets the position overlay.
	/// </summary>
	public Vector3 PositionOverlay 
	{
		get
		{
			return this.positionOverlay;
		}
	}
	#endregion Properties
}

using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Represents the descriptor of the ui tutorial step.
/// </summary>
[Serializable]
public class UITutorialStepDescriptor
{
	#region Fields
	/// <summary>
	/// Lookup key for GetStepsConfig. It must equal the requested step exactly, and the first
	/// duplicate in a sequence wins.
	/// </summary>
	[SerializeField]
	private string step;
	[SerializeField]
	private UIOverlaySettings overlaySettings;
	/// <summary>
	/// Each message kind (generic, fairy, void dragon, ShacklePeakWizard) pairs a visibility flag
	/// with its own key and position.
	/// </summary>
	[SerializeField]
	private bool isVisibleMessage;
	[SerializeField]
	private bool isVisibleFairyMessage;
	/// <summary>
	/// Only the fairy message has this extra button flag; it has no key or position of its own.
	/// </summary>
	[SerializeField]
	private bool isVisibleFairyMessageBtn;
	[SerializeField]
	private bool isVisibleVoidDragonMessage;
	[SerializeField]
	private bool isVisibleShacklePeakWizardMessage;
	/// <summary>
	/// Keys are not checked against the visibility flags here, so a visible message can have an
	/// empty key.
	/// </summary>
	[SerializeField]
	private string keyMessage;
	[SerializeField]
	private string keyFairyMessage;
	[SerializeField]
	private string keyVoidDragonMessage;
	[SerializeField]
	private string keyShacklePeakWizardMessage;
	[SerializeField]
	private PositionOfMessage positionMessage;
	[SerializeField]
	private PositionOfMessage positionFairyMessage;
	[SerializeField]
	private PositionOfMessage positionVoidDragonMessage;
	[SerializeField]
	private PositionOfMessage positionShacklePeakWizardMessage;
	[SerializeField]
	private bool isVisibleHUD;
	#endregion Fields

	#region Properties
	/// <summary>
	/// Gets the step.
	/// </summary>
	public string Step 
	{
		get
		{
			return this.step;
		}
	}
	
	/// <summary>
	/// Returns the serialized settings object itself, not a copy, since UIOverlaySettings is a
	/// class.
	/// </summary>
	public UIOverlaySettings OverlaySettings 
	{
		get
		{
			return this.overlaySettings;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is visible message.
	/// </summary>
	public bool IsVisibleMessage 
	{
		get
		{
			return this.isVisibleMessage;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is visible fairy message.
	/// </summary>
	public bool IsVisibleFairyMessage 
	{
		get
		{
			return this.isVisibleFairyMessage;
		}
	}
	/// <summary>
	/// Gets a value indicating whether this instance is visible fairy message btn.
	/// </summary>
	public bool IsVisibleFairyMessageBtn 
	{
		get
		{
			return this.isVisibleFairyMessageBtn;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is visible void dragon message.
	/// </summary>
	public bool IsVisibleVoidDragonMessage 
	{
		get
		{
			return this.isVisibleVoidDragonMessage;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is visible ShacklePeakWizard message.
	/// </summary>
	public bool IsVisibleShacklePeakWizardMessage 
	{
		get
		{
			return this.isVisibleShacklePeakWizardMessage;
		}
	}
	
	/// <summary>
	/// Gets the key message.
	/// </summary>
	public string KeyMessage 
	{
		get
		{
			return this.keyMessage;
		}
	}
	
	/// <summary>
	/// Gets the key fairy message.
	/// </summary>
	public string KeyFairyMessage 
	{
		get
		{
			return this.keyFairyMessage;
		}
	}
	
	/// <summary>
	/// Gets the key void dragon message.
	/// </summary>
	public string KeyVoidDragonMessage 
	{
		get
		{
			return this.keyVoidDragonMessage;
		}
	}

	/// <summary>
	/// Gets the key ShacklePeakWizard message.
	/// </summary>
	public string KeyShacklePeakWizardMessage 
	{
		get
		{
			return this.keyShacklePeakWizardMessage;
		}
	}
	
	/// <summary>
	/// Position for the generic message. The fairy, void dragon and ShacklePeakWizard messages each
	/// have their own.
	/// </summary>
	public PositionOfMessage PositionMessage 
	{
		get
		{
			return this.positionMessage;
		}
	}
	
	public PositionOfMessage PositionFairyMessage 
	{
		get
		{
			return this.positionFairyMessage;
		}
	}

	public PositionOfMessage PositionVoidDragonMessage 
	{
		get
		{
			return this.positionVoidDragonMessage;
		}
	}
	
	public PositionOfMessage PositionShacklePeakWizardMessage 
	{
		get
		{
			return this.positionShacklePeakWizardMessage;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is visible hud.
	/// </summary>
	public bool IsVisibleHUD 
	{
		get
		{
			return this.isVisibleHUD;
		}
	}
	#endregion Properties
}

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The configuration base for the ui tutorial sequence.
/// </summary>
public class UITutorialSequenceConfigBase : ScriptableObject
{
	#region Fields
	/// <summary>
	/// Key used by UITutorialStepConfig.GetStepsConfig. If sequences are duplicated, the first in
	/// the list wins.
	/// </summary>
	[SerializeField]
	private TutorialSequences sequence;
	[SerializeField]
	private List<UITutorialStepDescriptor> stepsCollections;
	#endregion Fields

	#region Properties
	/// <summary>
	/// Gets the sequence.
	/// </summary>
	public TutorialSequences Sequence 
	{
		get
		{
			return this.sequence;
		}
	}
	
	/// <summary>
	/// Gets the steps collections.
	/// </summary>
	public List<UITutorialStepDescriptor> StepsCollections 
	{
		// Returns the serialized list itself, so changes to it alter the asset's data.
		get
		{
			return this.stepsCollections;
		}
	}
	#endregion Properties
}

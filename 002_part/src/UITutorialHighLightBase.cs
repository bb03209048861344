using UnityEngine;

/// <summary>
/// Something the tutorial points at during one of its steps, named here by its sequence and step
/// name. Once its element is set up, Initialize registers it with the tutorial panel's highlight
/// finder, which calls Active while its step is shown and Desactive when the step ends.
/// </summary>
public abstract class UITutorialHighLightBase : MonoBehaviour
{
	#region SerializeFields
	[SerializeField]
	private TutorialSequences sequence;
	[SerializeField]
	private string stepName;
	[SerializeField]
	private HighLightSignal signal = new HighLightSignal();
	#endregion SerializeFields

	protected UITutorial uiTutorial;
	protected UITutorialSpriteAnimation spriteSignal;

	#region Properties
	public TutorialSequences Sequence
	{
		get { return sequence; }
	}

	public string StepName
	{
		get { return stepName; }
	}

	protected HighLightSignal Signal
	{
		get { return signal; }
	}

	/// <summary>
	/// Where the highlighted element is; the signal is shown there, plus its offset.
	/// </summary>
	public abstract Vector3 MyPosition { get; set; }
	#endregion Properties

	#region Methods
	/// <summary>
	/// Registers the highlight with the tutorial panel, when there is one. When its step is already
	/// shown it is shown from the next frame on, once the subclass has finished setting itself up.
	/// </summary>
	protected virtual void Initialize()
	{
		uiTutorial = Locator.Instance.Tutorial as UITutorial;
		if (uiTutorial != null)
		{
			uiTutorial.HighLightFinder.AddHighLight(this);
			Invoke(Helpers.NameOf(ShowIfCurrentStep), 0f);
		}
	}

	private void ShowIfCurrentStep()
	{
		uiTutorial.HighLightFinder.TryShowHighLight(this);
	}

	public abstract void Active();

	public abstract void Desactive();

	protected virtual void OnDestroy()
	{
		if (uiTutorial != null && uiTutorial.HighLightFinder != null)
		{
			uiTutorial.HighLightFinder.RemoveHighLight(this);
		}
	}
	#endregion Methods
}

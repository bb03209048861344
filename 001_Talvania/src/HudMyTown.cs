using UnityEngine;

/// <summary>
/// The HUD of the player's own town: the town's name, the attack button that starts a raid, and
/// the contextual bar of the selected element.
/// </summary>
public abstract class HudMyTown : HudTownBase
{
	[SerializeField]
	protected UILabel riderNameLabel;
	[SerializeField]
	private UIButtonBase attackButton;
	[SerializeField]
	private MyTownContextualBar contextualBar;

	public MyTownContextualBar ContextualBar
	{
		get { return contextualBar; }
	}

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		set
		{
			base.IsVisible = value;
			attackButton.Hide(!value);
			if (!value)
			{
				contextualBar.IsVisible = false;
			}
		}
	}

	protected override void Awake()
	{
		base.Awake();
		attackButton.Pressed += OnAttackButtonPressed;
	}

	public override void Initilialize()
	{
		base.Initilialize();
		SetUpTownName();
	}

	protected virtual void OnDestroy()
	{
		attackButton.Pressed -= OnAttackButtonPressed;
	}

	/// <summary>
	/// Shows the name of the player's town.
	/// </summary>
	protected abstract void SetUpTownName();

	/// <summary>
	/// Starts a raid when the player can pay for it.
	/// </summary>
	protected virtual void OnAttackButtonPressed(IPressable button)
	{
		PreEditionOperationValidator.GoToRaidValidation();
	}

	/// <summary>
	/// Called when the player closes the last message of the tutorial.
	/// </summary>
	public virtual void OnFinalTutorialMessagePressed()
	{
	}
}

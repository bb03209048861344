using UnityEngine;

/// <summary>
/// The HUD of the player's own town: the town's name, the attack button that opens the raid window, and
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
	/// Opens the window from which the player goes raiding (the campaign's map and the raid on
	/// another player).
	/// </summary>
	protected virtual void OnAttackButtonPressed(IPressable button)
	{
		Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>().IsVisible = true;
	}

	/// <summary>
	/// Called when the player closes the last message of the tutorial.
	/// </summary>
	public virtual void OnFinalTutorialMessagePressed()
	{
	}
}

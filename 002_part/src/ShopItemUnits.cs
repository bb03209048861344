using UnityEngine;

/// <summary>
/// An item of a shop section for units: its name, cost and time, and the panel that shows its
/// state (normal, disabled, locked by a building's level...). The item updates itself every frame,
/// and pressing its button calls OnPressed.
/// </summary>
public class ShopItemUnits : MonoBehaviour
{
	private const string REQUIRED_LEVEL_KEY = "SHOP_REQUIRED_LEVEL";
	private const string FULL_LEVEL_KEY = "SHOP_FULL_LEVEL";

	/// <summary>
	/// The unit's subtype.
	/// </summary>
	public int subtype;
	public string text;
	public int trainigTime;
	public int ammount;
	public int resouceType;

	[SerializeField]
	protected UIButtonBase button;
	[SerializeField]
	protected UIPanelManager manager;
	[SerializeField]
	protected UIPanel normal;
	[SerializeField]
	protected UIPanel disabledNormal;
	[SerializeField]
	protected UIPanel disabledBuiltQuantity;
	[SerializeField]
	protected UIPanel disabledMainBuildingLevel;
	[SerializeField]
	protected UILabel[] trainingUnitsLabel = new UILabel[0];

	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel timeLabel;
	[SerializeField]
	private UIResourceIndicator costIndicator;
	[SerializeField]
	private UILabel stateLabel;

	protected virtual void Start()
	{
		button.Pressed += OnPressed;
	}

	protected virtual void OnDestroy()
	{
		button.Pressed -= OnPressed;
	}

	private void Update()
	{
		UpdateItem();
	}

	protected virtual void OnPressed(IPressable btn)
	{
	}

	/// <summary>
	/// Shows the item's name, cost and time.
	/// </summary>
	protected virtual void UpdateItem()
	{
		nameLabel.Text = text;
		timeLabel.Text = UITools.SecondsToLocalizedString(trainigTime, true);
		costIndicator.SetUp(new ResourceAmount(resouceType, ammount));
	}

	/// <summary>
	/// The level of a building that the item waits for.
	/// </summary>
	protected void SetRequiredMainBuildingText(int level)
	{
		stateLabel.Text = UITools.GetFormattedText(UITools.GetLocalizedCopy(REQUIRED_LEVEL_KEY), level.ToString());
	}

	/// <summary>
	/// The unit is at its highest level.
	/// </summary>
	protected void SetFullLevelText()
	{
		stateLabel.LocalizationKey = FULL_LEVEL_KEY;
	}
}

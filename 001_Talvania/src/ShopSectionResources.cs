using UnityEngine;

/// <summary>
/// The shop's section of resources and in-app purchase packages. On Android it also offers an extra
/// item, the game's way to get funds for free.
/// </summary>
public abstract class ShopSectionResources : ShopSection
{
	[SerializeField]
	private UIButtonBase extraItemButton;

	/// <summary>
	/// Null when the game has no extra item.
	/// </summary>
	protected abstract UIShopInAppPurchaseDictionaryElementBase ExtraItemForAndroid { get; }

	protected override void Awake()
	{
		base.Awake();
		extraItemButton.Pressed += OnExtraItemButtonPressed;
	}

	void Start()
	{
		InitializeList();
	}

	/// <summary>
	/// The extra item shows only on Android, and only when the game has one.
	/// </summary>
	protected override void InitializeList()
	{
		bool showExtraItem = Application.platform == RuntimePlatform.Android && ExtraItemForAndroid != null;
		extraItemButton.gameObject.SetActive(showExtraItem);
	}

	private void OnExtraItemButtonPressed(IPressable button)
	{
		OnExtraItemPressed();
	}

	/// <summary>
	/// The game's section opens what the extra item offers.
	/// </summary>
	protected virtual void OnExtraItemPressed()
	{
	}
}

using UnityEngine;

/// <summary>
/// The interface of the player's own town, as the Locator hands it out: its windows, HUD, shop,
/// alerts and validation messages.
/// </summary>
public interface IUIForMyTown
{
	IServiceLocator ServiceLocator { get; }

	HudMyTown Hud { get; }

	IShop Shop { get; }

	UIAlertMessageManager AlertMessageManager { get; }

	IUIMessagesForEditionValidation MessagesForValidation { get; }

	Vector2 ScreenSize { get; }

	/// <summary>
	/// Shows the alert of that type; text fills its "{0}".
	/// </summary>
	void OnAlertMessageRequired(AlertMessageType type, string text);

	void OnBuildingBoostEnded(IBoostable building);

	void OnSucceededPurchase();

	/// <summary>
	/// The HUD over an element of the town, made by the town's widget factory.
	/// </summary>
	HudPlaceableBuilding CreateHud(PlaceablePlacedElement element);

	/// <summary>
	/// Called when the shop's content is shown or hidden.
	/// </summary>
	void OnShopContentVisibilityChanged(bool isVisible);
}

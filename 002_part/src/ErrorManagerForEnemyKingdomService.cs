/// <summary>
/// Errors of the search for a kingdom to raid. When the server finds no kingdom, the player is
/// told so and goes back to their kingdom; other errors are left to the service.
/// </summary>
public class ErrorManagerForEnemyKingdomService
{
	private const string NO_ENEMY_TITLE_KEY = "ALERT_NO_ENEMY_FOUND_TITLE";
	private const string NO_ENEMY_DESC_KEY = "ALERT_NO_ENEMY_FOUND_DESC";
	private const string GO_BACK_BUTTON_KEY = "HUD_MYKINGDOM_BTN_GOBACK";

	public bool HandleWebServiceError(WebServiceErrorCode code, string message)
	{
		if (code == WebServiceErrorCode.NotFound)
		{
			DragonHelpers.ShowRetryMessage(NO_ENEMY_TITLE_KEY, NO_ENEMY_DESC_KEY, GO_BACK_BUTTON_KEY);
			return true;
		}

		return false;
	}
}

/// <summary>
/// The pop-ups a web service shows when it fails. Each one offers a retry, which reloads the game.
/// </summary>
public class ErrorManagerForServiceBase
{
	private const string SERVER_ERROR_TITLE_KEY = "ALERT_SERVER_ERROR_TITLE";
	private const string SERVER_ERROR_DESC_KEY = "ALERT_SERVER_ERROR_DESC";
	private const string DEFAULT_ERROR_TITLE_KEY = "ALERT_SERVICE_ERROR_TITLE";
	private const string DEFAULT_ERROR_DESC_KEY = "ALERT_SERVICE_ERROR_DESC";
	private const string INTERNET_ERROR_TITLE_KEY = "ALERT_NO_INTERNET_TITLE";
	private const string INTERNET_ERROR_DESC_KEY = "ALERT_NO_INTERNET_DESC";
	private const string RETRY_BUTTON_KEY = "ALERT_RETRY_BTN_LABEL";

	/// <summary>
	/// A timeout or an unavailable server is shown as a connection problem. Any other code is left
	/// to the caller, which gets false.
	/// </summary>
	public bool HandleWebServiceError(WebServiceErrorCode code, string message)
	{
		if (code == WebServiceErrorCode.ServiceTimeout || code == WebServiceErrorCode.ServiceUnavailable)
		{
			ShowInternetErrorPopoup();
			return true;
		}

		return false;
	}

	/// <summary>
	/// The server answered, but its data could not fill the service's container.
	/// </summary>
	public void ShowServerErrorPopoup(string serviceName)
	{
		UnityEngine.Debug.LogWarning("Server data not valid for " + serviceName);
		DragonHelpers.ShowRetryMessage(SERVER_ERROR_TITLE_KEY, SERVER_ERROR_DESC_KEY, RETRY_BUTTON_KEY);
	}

	public void ShowDefaultErrorPopoup()
	{
		DragonHelpers.ShowRetryMessage(DEFAULT_ERROR_TITLE_KEY, DEFAULT_ERROR_DESC_KEY, RETRY_BUTTON_KEY);
	}

	public void ShowInternetErrorPopoup()
	{
		DragonHelpers.ShowRetryMessage(INTERNET_ERROR_TITLE_KEY, INTERNET_ERROR_DESC_KEY, RETRY_BUTTON_KEY);
	}
}

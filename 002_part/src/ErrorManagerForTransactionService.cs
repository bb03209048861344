/// <summary>
/// Errors of the transaction reports. A report the server refused leaves the client out of step
/// with the server, so the game offers a reload; connection problems are left to the service's
/// own pop-ups.
/// </summary>
public class ErrorManagerForTransactionService
{
	private const string TRANSACTION_ERROR_TITLE_KEY = "ALERT_TRANSACTION_ERROR_TITLE";
	private const string TRANSACTION_ERROR_DESC_KEY = "ALERT_TRANSACTION_ERROR_DESC";
	private const string RETRY_BUTTON_KEY = "ALERT_RETRY_BTN_LABEL";

	public bool HandleWebService(WebServiceErrorCode code, string message)
	{
		if (code == WebServiceErrorCode.ServiceTimeout || code == WebServiceErrorCode.ServiceUnavailable)
		{
			return false;
		}

		DragonHelpers.ShowRetryMessage(TRANSACTION_ERROR_TITLE_KEY, TRANSACTION_ERROR_DESC_KEY, RETRY_BUTTON_KEY);
		return true;
	}
}

using UnityEngine;

/// <summary>
/// Shows short alert texts over a town's interface. An alert stays for a few seconds; a new one
/// replaces the one on screen and starts the time again.
/// </summary>
public class UIAlertMessageManager : MonoBehaviour
{
	private const string ALERT_KEY_PREFIX = "ALERT_";

	[SerializeField]
	private GameObject container;
	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private float showTimeInSeconds = 3f;

	/// <summary>
	/// The localized copy of "ALERT_" + the type's name.
	/// </summary>
	public void Show(AlertMessageType type)
	{
		Show(type, string.Empty);
	}

	/// <summary>
	/// The text of the type, with its "{0}" filled by the parameter.
	/// </summary>
	public void Show(AlertMessageType type, string parameter)
	{
		Show(string.Format(UITools.GetLocalizedCopy(ALERT_KEY_PREFIX + type), parameter));
	}

	public void Show(string message)
	{
		messageLabel.Text = message;
		container.SetActive(true);
		CancelInvoke(Helpers.NameOf(Hide));
		Invoke(Helpers.NameOf(Hide), showTimeInSeconds);
	}

	public void ShowAlert(string message)
	{
		Show(message);
	}

	private void Hide()
	{
		container.SetActive(false);
	}
}

using UnityEngine;

/// <summary>
/// The fairy's message: a localized text over the screen, at a position, that the player closes
/// with its button.
/// </summary>
public class UIMessageFairy : MonoBehaviour
{
	[SerializeField]
	private UILabel messageLabel;

	[SerializeField]
	private UIButtonBase closeButton;

	[SerializeField]
	private Vector3 defaultPosition;

	private void Awake()
	{
		closeButton.Pressed += OnClosePressed;
	}

	private void OnDestroy()
	{
		closeButton.Pressed -= OnClosePressed;
	}

	public void Setup(string messageKey, PositionOfMessage position)
	{
		messageLabel.LocalizationKey = messageKey;
		if (position == PositionOfMessage.Default)
		{
			transform.localPosition = defaultPosition;
		}
	}

	/// <summary>
	/// Shows the message at once, without waiting for anything.
	/// </summary>
	public void ShowImmediately()
	{
		gameObject.SetActive(true);
	}

	private void OnClosePressed(IPressable button)
	{
		gameObject.SetActive(false);
	}
}

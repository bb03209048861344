/*
 * Detail panel for the chosen single-player level. Setup shows the localized name and resource
 * indicators, and grays and disables OK for a locked level. Pressing OK shows the blocking loading
 * overlay and loads the stored level's scene.
 */
using UnityEngine;

public class UIMapInformation : MonoBehaviour
{
	private const string LEVEL_NAME_KEY = "LEVEL_NAME_";

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UIResourceIndicator[] resources;

	[SerializeField]
	private UIButtonBase okButton;

	private int level;

	private void Awake()
	{
		okButton.Pressed += OnAcceptButtonContinue;
	}

	private void OnAcceptButtonContinue(IPressable obj)
	{
		Locator.BlockingLoadingOverlay.IsVisible = true;
		MyKingdomManagerBase.Instance.SceneLoader.TryToLoadSingleplayerScene(level);
	}

	public void Setup(SinglePlayerLevelInformationForUI information)
	{
		if (information != null)
		{
			SetButtonState(information.IsLocked);
			// Level 4 gives the key LEVEL_NAME_4.
			nameLabel.Text = UITools.GetLocalizedCopy("LEVEL_NAME_" + information.LevelNumber);
			if (information.resources.Count > 0)
			{
				for (int i = 0; i < information.resources.Count; i++)
				{
					// There must be at least as many indicators as resources.
					resources[i].SetUp(information.resources[i]);
				}
			}
			level = information.LevelNumber;
		}
	}

	public void SetNameLevel(string keyName)
	{
		nameLabel.Text = UITools.GetLocalizedCopy(keyName);
	}

	private void SetButtonState(bool isLocked)
	{
		okButton.controlIsEnabled = !isLocked;
		okButton.SetColor((!isLocked) ? ColorType.Blue : ColorType.Gray);
	}
}

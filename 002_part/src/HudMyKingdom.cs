/*
 * HUD for the player's own kingdom. It hides the brightsteel indicator while its maximum amount is
 * not positive and moves the amber indicator into the brightsteel slot. Achievement, quest and
 * daily mission buttons stay hidden during and right after the tutorial until the final tutorial
 * message is pressed. The attack button is only let through when a ridable dragon is selected.
 * Awake subscribes to the chat button and indicator events and OnDestroy unsubscribes, while Start
 * records the indicator positions the swap relies on.
 */
using UnityEngine;


[AddComponentMenu("MOTD UI/My Kingdom Hud")]
public class HudMyKingdom :
HudMyTown
{
	#region Variables

	[SerializeField] private HudResourceIndicator   amberIndicator;
	[SerializeField] private HudResourceIndicator   brightsteelIndicator;
	[SerializeField] private UIButtonBase           chatButton;
	[SerializeField] private HudInboxButton         inboxButton;
	[SerializeField] private HudRiderIndicator   	hudRiderIndicator;
	[SerializeField] private UIAchievementButton    achievementsButton;
	[SerializeField] private UIQuestButton			questsButton;
	[SerializeField] private UIDailyMissionsButton  dailyMissionsButton;
	[SerializeField] private UISpecialPackageGnomeButton gnomeButton;

	private const string NO_HEALTHY_DRAGONS_KEY = "ALERT_NO_HEALTHY_DRAGONS";
	private const string LOADING_LABEL_KEY = "LOADING_TEXT";

	/// <summary>
	/// These are recorded in Start; the amber position keeps its own y and z, but its x is forced
	/// to 0.
	/// </summary>
	private Vector3 originalAmberIndicatorPosition;
	private Vector3 originalBrightsteelIndicatorPosition;

	private UIPanel panel;

	#endregion

	#region Properties

	public UISpecialPackageGnomeButton GnomeButton { get {return gnomeButton;} }

	private MyKingdomManager MyKingdomManager
	{
		get { return MyKingdomManager.Instance; }
	}

	private bool WasTutorialJustFinished
	{
		get
		{
			if (MyKingdomManager != null)
			{
				return MyKingdomManager.WasTutorialJustFinished;
			}

			return false;
		}
	}

	private bool IsInTutorial
	{
		// A user id that fails validation is treated as still being in the tutorial.
		get { return !Helpers.IsValidUserId(SessionInformation.Instance.UserId); }
	}

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		set
		{
			chatButton.Hide(!value);
			inboxButton.gameObject.SetActive(value);
			hudRiderIndicator.gameObject.SetActive(value);
			achievementsButton.gameObject.SetActive(value);
			questsButton.gameObject.SetActive(value);
			dailyMissionsButton.gameObject.SetActive(value);
			// The gnome button is hidden on every visibility change, whether the HUD is showing or
			// hiding.
			gnomeButton.Hide();

			base.IsVisible = value;
		}
	}

	#endregion

	#region Methods

	protected override void Awake()
	{
		base.Awake();
		// The panel comes from the brightsteel indicator, and Start dismisses it until a positive
		// maximum brings it in.
		panel = brightsteelIndicator.GetComponent<UIPanel>();

		if (chatButton)
		{
			chatButton.Pressed += OnChatButtonPressed;
		}

		if (brightsteelIndicator)
		{
			brightsteelIndicator.ValueChanged += OnBrightsteelValueChanged;
		}

		// The label shows placeholder loading text until SetUpTownName writes the session user
		// name.
		riderNameLabel.Text = UITools.GetLocalizedCopy(LOADING_LABEL_KEY);
	}

	private void Start()
	{
		originalAmberIndicatorPosition = new Vector3(0, amberIndicator.transform.localPosition.y, amberIndicator.transform.localPosition.z);
		originalBrightsteelIndicatorPosition = brightsteelIndicator.transform.localPosition;
		panel.Dismiss();
		ShowAchievementsButton();
	}

	private void ShowAchievementsButton()
	{
		achievementsButton.gameObject.SetActive(!IsInTutorial && !WasTutorialJustFinished);
		questsButton.gameObject.SetActive(!IsInTutorial && !WasTutorialJustFinished);
		dailyMissionsButton.gameObject.SetActive(!IsInTutorial && !WasTutorialJustFinished);
	}

	public override void OnFinalTutorialMessagePressed()
	{
		achievementsButton.gameObject.SetActive(true);
		questsButton.gameObject.SetActive(true);
		dailyMissionsButton.gameObject.SetActive(true);
		
		// The tutorial callback is invoked only if one is registered.
		if(global::MyKingdomManager.Instance.TutorialFinalMessagePressedDelegate != null)
		{
			global::MyKingdomManager.Instance.TutorialFinalMessagePressedDelegate();
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (brightsteelIndicator)
		{
			brightsteelIndicator.ValueChanged -= OnBrightsteelValueChanged;
		}

		if (chatButton)
		{
			chatButton.Pressed -= OnChatButtonPressed;
		}
	}

	protected override void SetUpTownName()
	{
		if(DragonSessionInformation.Instance)
		{
			riderNameLabel.Text = DragonSessionInformation.Instance.UserName;
		}
	} 

	private void OnChatButtonPressed(IPressable button)
	{
		Locator.UIForMyTown.ServiceLocator.GetService<UIChat>().IsVisible = true;
	}

	private void OnBrightsteelValueChanged(HudResourceIndicator indicator)
	{
		bool visible = indicator.MaxResourceAmount > 0;
		// Example: with a brightsteel maximum of 0, amber takes the brightsteel position and
		// brightsteel shrinks to zero scale. Once the maximum is positive, both return to their
		// recorded layout.
		amberIndicator.transform.localPosition = visible ? originalAmberIndicatorPosition : originalBrightsteelIndicatorPosition;
		brightsteelIndicator.transform.localScale = visible ? Vector3.one : Vector3.zero;
		if (visible)
		{
			panel.BringIn();
		}
	}

	protected override void OnAttackButtonPressed(IPressable button)
	{
		// Without a ridable selected dragon the attack is refused: the dragon den opens and an
		// alert says no dragon is healthy.
		if(MyKingdomManagerBase.Instance != null && MyKingdomManagerBase.Instance.DragonInstanceDescriptions.HasRidableSelectedDragons)
		{
			base.OnAttackButtonPressed(button);
		}
		else if(Locator.UIForMyTown != null)
		{
			Locator.UIForMyTown.ServiceLocator.GetService<UIDragonDen>().IsVisible = true;
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(NO_HEALTHY_DRAGONS_KEY));
		}
	}

	#endregion
}

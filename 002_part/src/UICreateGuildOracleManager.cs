/*
 * Runs the guild creation panel. It reads the name, description, honor requirement and privacy
 * from its child widgets and asks GuildServices to create a guild at a fixed resource cost.
 * DataToCreateGuild bundles the panel, which also serves as IGuildOracleDataForCreation, together
 * with the cost and a success callback. A create attempt starts from either the button or the
 * purchase-success event on GuildServices.Validations. When the service reports that creation can
 * proceed, a preloader is shown and the cost is spent from the town resources. The success
 * callback then hides the preloader and raises OnGuildCreated with the new guild id.
 */
using System;
using UnityEngine;

public class DataToCreateGuild {
	public IGuildOracleDataForCreation data;
	public MonoBehaviour caller;
	public ResourceAmount resourceAmount;

	public Action<string> createdSuccess;

	public DataToCreateGuild (MonoBehaviour caller){
		this.caller = caller;
		// The data is null when the caller does not implement IGuildOracleDataForCreation, because
		// "as" yields null instead of throwing.
		data = caller as IGuildOracleDataForCreation;
	}
}

public class UICreateGuildOracleManager : MonoBehaviour, IGuildOracleDataForCreation {

	private const string GUILD_CREATE_ENTER_GUILD_NAME_KEY = "GUILD_CREATE_COMPONENT_ENTER_GUILD_NAME";
	private const string GUILD_CREATE_ENTER_GUILD_DESCRIPTION_KEY ="GUILD_CREATE_COMPONENT_ENTER_GUILD_DESCRIPTION";

	[SerializeField] private UITextfieldValidatorForGuildName nameTextField;
	[SerializeField] private UITextfieldValidatorForGuildDescription descriptionTextField;
	[SerializeField] private UIContainerHonorRequired uiContainerHonorRequired;
	[SerializeField] private GuildOracleOptionsChoiceGroup uiChoiceGroup;
	[SerializeField] private DragonUIButtonResources createButton;

	private UIPreloader loading;
	private ResourceAmount costResourceAmount;

	public event Action<string> OnGuildCreated;

	public bool IsVisible {
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	public string Name {
		// Returns an empty string while the field still shows its localized prompt.
		get {return nameTextField.IgnoreLocalizationText();}
	}

	public string Description {
		get {return descriptionTextField.IgnoreLocalizationText(); }
	}

	public int HonorRequired {
		get {return uiContainerHonorRequired.GetHonorValue;}
	}

	public GuildType SelectedPrivacityOption {
		get { return uiChoiceGroup.SelectedOption; }
	}

	private GuildServices GuildServices { 
		// When no kingdom manager exists, each access creates a new GuildServices, so successive
		// calls reach different instances.
		get { return MyKingdomManagerBase.Instance != null ? MyKingdomManagerBase.Instance.GuildServices : new GuildServices();}
	}

	private DataToCreateGuild GetDataToCreateGuild(){
		return new DataToCreateGuild(this){
			resourceAmount = costResourceAmount,
			createdSuccess = OnCreatedSuccess
		};
	}

	void Awake(){
		// SetupValues runs first so that costResourceAmount is set before the cost is shown or a
		// create attempt builds DataToCreateGuild.
		SetupValues();
		InitializeDelegate();
		InitializeComponent();
	}

	private void InitializeDelegate(){
		GuildServices.Validations.onSuccessPuchase += TryCreateGuild;
		createButton.Pressed += OnCreateButtonPressed;
	}

	private void SetupValues(){
		SetupCost();
		nameTextField.LocalizationForValidation = GUILD_CREATE_ENTER_GUILD_NAME_KEY;
		descriptionTextField.LocalizationForValidation = GUILD_CREATE_ENTER_GUILD_DESCRIPTION_KEY;
	}

	private void SetupCost(){
		var resourceType = (int)DragonSharedConstants.GetResourceTypeForCreateGuildOracle();
		var amount = DragonSharedConstants.GetAmountForCreateGuild();
		costResourceAmount = new ResourceAmount(resourceType,amount);
	}

	private void OnCreateButtonPressed(IPressable button){
		TryCreateGuild ();
	}

	private void TryCreateGuild(){
		bool canCreated = false;
		// The service reports through the out parameter whether creation may proceed, and only a
		// true result spends the cost.
		GuildServices.TryCreateGuild(GetDataToCreateGuild(),out canCreated);
		SpendResouce(canCreated);
	}

	private void SpendResouce(bool canCreated) {
		if (canCreated) {
			loading.IsVisible = true;
			// The cost is deducted locally as soon as the service call returns, before the success
			// callback arrives.
			MyTownManager.Instance.ResourceContainers.Spend(costResourceAmount.resourceType, costResourceAmount.amount);
		}
	}

	private void InitializeComponent(){
		loading = Locator.PreloaderFactory.CreatePreloaderInstance (transform);
		loading.IsVisible = false;
	}

	/// <summary>
	/// Replaces, rather than adds to, the shop open and close handlers on the shared Validations
	/// object.
	/// </summary>
	public void SetShopDelegate(Action openShopDelegate,Action closeShopDelegate){
		GuildServices.Validations.onShopOpen = openShopDelegate;
		GuildServices.Validations.onShopClose = closeShopDelegate;
	}

	void OnDestroy(){
		createButton.Pressed -= OnCreateButtonPressed;
		GuildServices.Validations.onSuccessPuchase -= TryCreateGuild;
	}

	private void OnCreatedSuccess(string guildId){
		loading.IsVisible = false;
		if(OnGuildCreated != null )OnGuildCreated(guildId);
	}

	public void Setup()
	{
		// Depends on the cost computed in Awake.
		createButton.Setup(costResourceAmount);
	}

	private void TextFieldColorGray(UITextField field)
	{
		foreach (Transform child in field.transform)
		{
			if (child.GetComponent<SpriteText>())
			{
				child.GetComponent<SpriteText>().SetColor(Color.gray);
			}
		}
	}
}

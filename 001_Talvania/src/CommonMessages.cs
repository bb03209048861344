/*
 * Holds the game's recurring pop-up messages as serialized fields and exposes each one through a
 * read-only property. Other code reaches them through the static SceneInstance. Awake fills
 * SceneInstance when this object loads, and if it is read before that, a search of the scene fills
 * it instead.
 */
using UnityEngine;

/// <summary>
/// The game's common pop-up messages, set in the inspector on the one object of the scene that holds
/// them. Callers change the returned data (button callbacks, icon) in place before showing it.
/// </summary>
public class CommonMessages : MonoBehaviour
{
	/// <summary>
	/// The initializers give each field an object before Unity loads the scene's saved values over
	/// it.
	/// </summary>
	[SerializeField]
	private PopUpData cancelBuildingTimeGate = new PopUpData();
	[SerializeField]
	private PopUpData cancelObstacleTimeGate = new PopUpData();
	[SerializeField]
	private PopUpData resourcePurchaseConfirmationToShop = new PopUpData();
	[SerializeField]
	private PopUpData storeError = new PopUpData();
	[SerializeField]
	private PopUpData purchaseError = new PopUpData();
	[SerializeField]
	private PopUpData disabledDevice = new PopUpData();
	[SerializeField]
	private PopUpData notEnoughEssence = new PopUpData();
	[SerializeField]
	private PopUpData healFinishNowConfirmation = new PopUpData();
	[SerializeField]
	private PopUpData sacrificeConfirmation = new PopUpData();
	[SerializeField]
	private PopUpData riderSelectionConfirmation = new PopUpData();
	[SerializeField]
	private PopUpData retreatConfirmation = new PopUpData();
	[SerializeField]
	private PopUpData leaveGuildConfirm = new PopUpData();
	[SerializeField]
	private PopUpData unableToLeaveGuildMessage = new PopUpData();
	[SerializeField]
	private PopUpData guildOrcalePromoteDemote = new PopUpData();
	[SerializeField]
	private PopUpData guildMessageSentSucess = new PopUpData();
	[SerializeField]
	private PopUpData guildMessageSendingError = new PopUpData();
	[SerializeField]
	private PopUpData closeSpecialPackageConfirmation = new PopUpData();
	[SerializeField]
	private PopUpData closeSpecialPackageLastTimeConfirmation = new PopUpData();
	/// <summary>
	/// Unlike the fields above, this one holds a message for each refusal reason rather than a
	/// single message.
	/// </summary>
	[SerializeField]
	private PopUpDataByAvailability editionOperationValidator = new PopUpDataByAvailability();

	/// <summary>
	/// Static, so the reference outlives its scene. Unity's overloaded null check treats a
	/// destroyed object as null, so after a scene change the getter searches again rather than
	/// returning the old object.
	/// </summary>
	private static CommonMessages sceneInstance;

	/// <summary>
	/// The messages of the scene that is running, found on first use.
	/// </summary>
	public static CommonMessages SceneInstance
	{
		get
		{
			if (sceneInstance == null)
			{
				// Returns null when no object in the scene has this component. The getter then
				// returns null, and every later call repeats the search until one is found.
				sceneInstance = FindObjectOfType<CommonMessages>();
			}
			return sceneInstance;
		}
	}

	public PopUpData CancelBuildingTimeGate
	{
		get { return cancelBuildingTimeGate; }
	}

	public PopUpData CancelObstacleTimeGate
	{
		get { return cancelObstacleTimeGate; }
	}

	public PopUpData ResourcePurchaseConfirmationToShop
	{
		get { return resourcePurchaseConfirmationToShop; }
	}

	public PopUpData StoreError
	{
		get { return storeError; }
	}

	public PopUpData PurchaseError
	{
		get { return purchaseError; }
	}

	public PopUpData DisabledDevice
	{
		get { return disabledDevice; }
	}

	public PopUpData NotEnoughEssence
	{
		get { return notEnoughEssence; }
	}

	public PopUpData HealFinishNowConfirmation
	{
		get { return healFinishNowConfirmation; }
	}

	public PopUpData SacrificeConfirmation
	{
		get { return sacrificeConfirmation; }
	}

	public PopUpData RiderSelectionConfirmation
	{
		get { return riderSelectionConfirmation; }
	}

	public PopUpData RetreatConfirmation
	{
		get { return retreatConfirmation; }
	}

	public PopUpData LeaveGuildConfirm
	{
		get { return leaveGuildConfirm; }
	}

	public PopUpData UnableToLeaveGuildMessage
	{
		get { return unableToLeaveGuildMessage; }
	}

	public PopUpData GuildOrcalePromoteDemote
	{
		get { return guildOrcalePromoteDemote; }
	}

	public PopUpData GuildMessageSentSucess
	{
		get { return guildMessageSentSucess; }
	}

	public PopUpData GuildMessageSendingError
	{
		get { return guildMessageSendingError; }
	}

	public PopUpData CloseSpecialPackageConfirmation
	{
		get { return closeSpecialPackageConfirmation; }
	}

	public PopUpData CloseSpecialPackageLastTimeConfirmation
	{
		get { return closeSpecialPackageLastTimeConfirmation; }
	}

	/// <summary>
	/// The message for each reason an edition of the town is refused.
	/// </summary>
	public PopUpDataByAvailability EditionOperationValidator
	{
		get { return editionOperationValidator; }
	}

	/// <summary>
	/// Runs when the object loads, so most callers after that skip the scene search. If the scene
	/// holds several of these, the last one to wake replaces the reference.
	/// </summary>
	void Awake()
	{
		sceneInstance = this;
	}
}

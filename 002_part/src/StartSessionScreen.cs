/*
 * Starts a game session after a version check and validates it against sync conflicts and the
 * attack state. It then requests IAP products (skipped on Android) and downloads asset bundles
 * before loading the player's kingdom with the session's data. Each request raises the progress
 * loader's Total and Current. A failed validation adds another step, because StartSessionService
 * is passed on as the retry callback.
 */
using System.Collections;
using UnityEngine;
using Talvania.Utils;

public class StartSessionScreen : StartScreenBase
{
	[SerializeField] private VersionChecker versionChecker;
	private SessionUnderAttack sessionUnderAttack;
	private SyncConflict syncConflict;

	private LoadingDataForMyKingdom kingdomData;
	private bool wasTutorialJustFinished;

	protected override void Start()
	{
	    this.Loader.Total++;
	    this.Initialize();
		
		// Coming from the start scene, Total rises once and no step is marked done here; otherwise
		// base.Start raises Total again and StartScreen marks one step, so Total rises by 2 and
		// Current by 1.
		if (LevelLoader.Instance.ComesFromStartScene)
		{
			StartScreen();
		}
		else 
		{
			base.Start();
		}
	}
	
	protected override void StartScreen()
	{
		if (!LevelLoader.Instance.ComesFromStartScene)
		{
        	base.StartScreen();
		}
		// The flag is cleared after the check, so the next visit counts its steps normally.
		LevelLoader.Instance.ComesFromStartScene = false;

        this.sessionUnderAttack = new SessionUnderAttack();
        this.syncConflict = new SyncConflict();
		// The session request starts only after the version check calls back.
		this.versionChecker.StartCheck(this.StartSessionService, this);
    }

    private void StartSessionService()
	{
		this.Loader.State = LoadingState.Sending;

		Hashtable sessionData = GetStartSessionData();
		SessionStartService sessionService = new SessionStartService();
        sessionService.SucceededEvent += this.OnServiceSucceded;
        sessionService.FailedEvent += this.UnregisterEvents;
        sessionService.StartService(this, sessionData, false);
	}

	protected override void OnServiceSucceded(ServiceBase service)
	{
		this.Loader.Current++;
		base.OnServiceSucceded(service);

		// Stored tutorial data is deleted only when this session follows a just-finished tutorial.
		this.CheckTutorialData();
		SessionStartService sessionService = (SessionStartService)service;
		if (ValidateSession(sessionService))
		{
			this.kingdomData = sessionService.MyKingdomLoadingData;
			// Android skips the IAP product request and goes straight to the bundle downloads.
			if (Application.platform == RuntimePlatform.Android)
			{
				this.DownloadAssetBundels();
			}
			else
			{
				this.RequestIAPProducts();
			}
		}
		else
		{
			this.Loader.Total++; // for the next request
			// The loader waits while the conflict or attack handler decides when to call
			// StartSessionService again.
			this.Loader.State = LoadingState.Waiting;
		}
	}

	private void CheckTutorialData()
	{
		if (this.wasTutorialJustFinished)
		{
			DragonHelpers.DeleteTutorialData();
		}
	}
	
	private bool ValidateSession(SessionStartService sessionService)
	{
		// A sync conflict is checked first; if one exists, the attack state is not examined.
		if (this.syncConflict.HasConflict(sessionService.SyncConflict, this.StartSessionService, this))
		{
			return false;
		}
		if (this.sessionUnderAttack.IsUnderAttack(sessionService.SessionState, this.StartSessionService))
		{
			return false;
		}
		return true;
	}

	private Hashtable GetStartSessionData()
	{
		Hashtable parameters = new Hashtable();
		if (this.wasTutorialJustFinished)
		{
			UserDataEncoder encoder = new UserDataEncoder();
			// The encoded user data replaces the empty table, and Hashtable.Add below throws if
			// that table already has a locale key.
			parameters = encoder.ToHashtable();
		}

		parameters.Add("locale", Language.CurrentLanguage().ToString());
		return parameters;
	}

	private void Initialize()
	{
		string userId = DragonSessionInformation.Instance.UserId;
		// An invalid stored user id sets the flag that makes the session send encoded user data
		// and then delete the tutorial data.
		this.wasTutorialJustFinished = !Helpers.IsValidUserId(userId);
	}

	private void RequestIAPProducts()
	{
		IAPManager.Instance.IAPPlatform.ProductListReceived += OnProductListReceived;
		IAPManager.Instance.IAPPlatform.ProductListRequestFailed += OnProductListRequestFailed;
		IAPManager.Instance.IAPPlatform.RequestAllProductData();
	}

	private void OnProductListReceived(IAPPlatformID platform)
	{
		// Both handlers are removed whatever the outcome, and bundle downloads follow whether the
		// product list arrived or the request failed.
		IAPManager.Instance.IAPPlatform.ProductListReceived -= OnProductListReceived;
		IAPManager.Instance.IAPPlatform.ProductListRequestFailed -= OnProductListRequestFailed;
		DownloadAssetBundels();
	}

	private void OnProductListRequestFailed(IAPPlatformID platform, string error)
	{
		IAPManager.Instance.IAPPlatform.ProductListReceived -= OnProductListReceived;
		IAPManager.Instance.IAPPlatform.ProductListRequestFailed -= OnProductListRequestFailed;
		DownloadAssetBundels();
	}
	
	protected void Update()
	{
		if (this.sessionUnderAttack != null)
		{
			// sessionUnderAttack is created only in StartScreen, hence the null check before
			// ticking it.
			this.sessionUnderAttack.UpdateTime();
		}
	}

	protected override void OnFinishDownloadAssetBundles()
	{
		DragonLevelLoader.Instance.LoadMyTownAfterStartSession(this.kingdomData);
	}
}

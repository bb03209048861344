using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Shared web-service flow: build the request, run it for real or simulated, race it against a
/// timeout, validate the response, then populate info and raise an event.
/// </summary>
public abstract class ServiceBase
{
	#region Events
	public Action<ServiceBase> SucceededEvent;
	public Action<ServiceBase> FailedEvent;
	#endregion

	#region Properties
	public bool isLoadingService;
	private ServiceResponseValidator responseValidator = new ServiceResponseValidator();
	private ErrorManagerForServiceBase popUpManager = new ErrorManagerForServiceBase();
	private OnlineServiceCallData lastCallData;
	private int timeoutCounter;
	private float startTime;
	protected IContainer info;
	protected IContainer simulatedData;
	#endregion

	#region Properties
	public const string RESPONSE_CODE_KEY = "code";
	public const string RESPONSE_ERROR_MESSAGE_KEY = "message";
	private const string ERROR_LABEL_KEY = "POP_UP_SERVICE_ERROR";
	private const string BASE_URL = "/";
	private string enemyId = String.Empty;
	private string userid = string.Empty;
	protected string servicePredefinedBaseURL = String.Empty;
	#endregion

	protected ServiceBase()
	{
	}

	/// <summary>
	/// Only the first DataSourceAttribute found counts. With none present, the service is not
	/// simulated.
	/// </summary>
	private bool IsSimulated
	{
		get
		{
			Attribute[] attributes = Attribute.GetCustomAttributes(this.GetType());

			foreach (Attribute attribute in attributes)
			{
				if (attribute is DataSourceAttribute)
				{
					if (((DataSourceAttribute)attribute).dataSourceType == DataSourceType.Simulated)
					{
						return true;
					}
					else
					{
						return false;
					}
				}

			}
			return false;
		}
	}

	/// <summary>
	/// 3- Process the service and generate an information container
	/// </summary>
	protected virtual void ProcessWebServiceResults(Hashtable data, string url)
	{
		bool finishedOnSuccess = true;

		// Debug data has to be set before Populate so that simulatedData is ready to be passed in.
		if (Debug.isDebugBuild)
		{
			SetDebugData();
		}

		// Services with no info container count as succeeded without populating anything.
		if (info != null)
		{
			InformationContainerPopulator container = new InformationContainerPopulator();
			container.ErrorPopulateDelegate += OnErrorPopulate;
			finishedOnSuccess = container.Populate(info, data, simulatedData);
		}

		// When Populate fails, the error popup and tracking come from OnErrorPopulate. Neither
		// SucceededEvent nor FailedEvent is raised.
		if(finishedOnSuccess)
		{
			OnFinishSuccesService();
		}
	}

	private void OnErrorPopulate(string message)
	{
		popUpManager.ShowServerErrorPopoup(this.GetType().Name);
		TrackErrorPopulate(message);
	}

	private void TrackErrorPopulate(string message)
	{
		TrackerForServerErrors tracker = new TrackerForServerErrors(Locator.TrackingAPI);
		
		message += " \n Url: " + lastCallData.url;
		message += " \n Caller: " + lastCallData.caller;
		message += " \n Service: " + this.GetType().Name;

		tracker.TraceError(message);
	}

	protected virtual void OnFinishSuccesService()
	{
		if (SucceededEvent != null)
		{
			SucceededEvent(this);
		}
	}
	
	protected virtual void SetDebugData()
	{}

	/// <summary>
	/// Order: log, raise FailedEvent, track, then show a popup. Listeners hear about the failure
	/// before any popup appears.
	/// </summary>
	private void OnError(WebServiceErrorCode code, string message, Hashtable parameters, string url)
	{
		Talvania.Utils.Logger.Log(message, Talvania.Utils.DebugLogType.SERVICE_ERROR);
		string errorString = "Error in " + this + " (" + (int) code + ":" + code.ToString() + "): " + message;
		Debug.LogWarning(errorString + " - " + lastCallData.url);

		if (FailedEvent != null)
		{
			FailedEvent(this);
		}

		TrackError(code, message, parameters, url);
		HandleWebServiceError(code, message);
	}

	private void TrackError(WebServiceErrorCode code, string message, Hashtable parameters, string url)
	{
		string messageToTrack = "Code: (" + (int) code + ") " + code.ToString() + " \n";
		messageToTrack += "Message: " + message + " \n";
		messageToTrack += "Url: " + url + " \n";
		TrackerForServerErrors tracker = new TrackerForServerErrors(Locator.TrackingAPI);
		tracker.TraceError(messageToTrack);
	}

	protected virtual void HandleWebServiceError(WebServiceErrorCode code, string message)
	{
		// A false return means the popup manager did not handle this code, so the generic popup is
		// shown.
		if (!popUpManager.HandleWebServiceError(code, message))
		{
			HandleDefaultError();
		}
	}

	protected virtual void HandleDefaultError()
	{
		popUpManager.ShowDefaultErrorPopoup();
	}

	#region Call virtual methods

	/// <summary>
	/// 1- First method to call a webservice. Generates the POST information.
	/// </summary>
	/// <param name="_caller">Component that will start the service and contain the IEnumerator of the coroutine.</param>
	/// <param name="serviceCallString">Service call string.</param>
	protected void RequestOnlineService(MonoBehaviour _caller, string serviceCallString)
	{
		RequestOnlineService(_caller, serviceCallString, String.Empty, new Hashtable());
	}

	/// <summary>
	/// 1- First method to call a webservice. Generates the POST information.
	/// </summary>
	/// <param name="_caller">Component that will start the service and contain the IEnumerator of the coroutine.</param>
	/// <param name="serviceCallString">Service call string.</param>
	/// <param name="paramsTable">Contains any post parameters for the service call.</param>
	protected void RequestOnlineService(MonoBehaviour _caller, string serviceCallString, Hashtable paramsTable)
	{
		RequestOnlineService(_caller, serviceCallString, String.Empty, paramsTable);
	}

	/// <summary>
	/// 1- First method to call a webservice. Generates the POST information.
	/// </summary>
	/// <param name="_caller">Component that will start the service and contain the IEnumerator of the coroutine.</param>
	/// <param name="serviceCallString">Service call string.</param>
	/// <param name="userid">Contains the user id we are requesting information for.</param>
	protected void RequestOnlineService(MonoBehaviour _caller, string serviceCallString, string userid)
	{
		RequestOnlineService(_caller, serviceCallString, userid, new Hashtable());
	}

	/// <summary>
	/// 1- First method to call a webservice. Generates the POST information.
	/// </summary>
	/// <param name="_caller">Component that will start the service and contain the IEnumerator of the coroutine.</param>
	/// <param name="serviceCallString">Service call string.</param>
	/// <param name="userid">Contains the user id we are requesting information for.</param>
	/// <param name="enemyId">Contains the user id of the enemy we are requesting information for.</param>
	/// <param name="paramsTable">Contains any post parameters for the service call.</param>
	protected void RequestOnlineService(MonoBehaviour _caller, string serviceCallString, string userid, string enemyId, Hashtable paramsTable)
	{
		// The enemy id stays on the instance. Only this overload changes it, and
		// FillServiceCallString appends it on every later call.
		this.enemyId = enemyId;
		RequestOnlineService(_caller, serviceCallString, userid, paramsTable);
	}

	/// <summary>
	/// 1- First method to call a webservice. Generates the POST information.
	/// </summary>
	/// <param name="_caller">Component that will start the service and contain the IEnumerator of the coroutine.</param>
	/// <param name="serviceCallString">Service call string.</param>
	/// <param name="userid">Contains the user id we are requesting information for.</param>
	/// <param name="paramsTable">Contains any post parameters for the service call.</param>
	protected void RequestOnlineService(MonoBehaviour _caller, string serviceCallString, string userid, Hashtable paramsTable)
	{		
		string serviceDomain = ServerSettings.Instance.Domain;
		RequestOnlineService(_caller, serviceCallString, userid, paramsTable, serviceDomain);
	}

	protected void RequestOnlineService(MonoBehaviour _caller, string serviceCallString, string userid, Hashtable paramsTable, string serviceDomain)
	{
		this.userid = userid;

		//Build Http form parameters
		string localPredefinedUrl;
		
		// An empty predefined base falls back to "/".
		if (servicePredefinedBaseURL.Length > 0)
		{
			localPredefinedUrl = servicePredefinedBaseURL;
		}
		else
		{
			localPredefinedUrl = BASE_URL;
		}
	
		WWWForm parameters = new WWWForm();

		Talvania.Utils.Logger.Log ( JSON.JsonEncode(paramsTable), Talvania.Utils.DebugLogType.WARNING);
		//set the unique post field
		parameters.AddField("data", JSON.JsonEncode(paramsTable));

		// Domain, base and call string are joined. With base "/", call "user/searchGuilds" and
		// user "42" this gives domain + "/user/searchGuilds/42".
		lastCallData.url = serviceDomain + localPredefinedUrl + FillServiceCallString (serviceCallString);
		lastCallData.parameters = parameters;
		lastCallData.caller = _caller;

		StartServiceCoroutines(paramsTable);
	}

	protected virtual string FillServiceCallString(string serviceCallString)
	{
		// The ids are added only for a valid user id. If the enemy id is also set, it follows,
		// e.g. "user/x/42/7".
		if (Helpers.IsValidUserId(userid))
		{
			if(!string.IsNullOrEmpty(enemyId))
			{
				serviceCallString += "/" + userid + "/" + enemyId;
			}
			else
			{
				serviceCallString += "/" + userid;
			}
		}

		return serviceCallString;
	}
	
	/// <summary>
	/// 2- Start coroutines to build and call the service
	/// </summary>
	private void StartServiceCoroutines(Hashtable paramsTable)
	{
		// With no connection only the popup is shown. No request starts and no event fires.
		if(DragonHelpers.IsInternetConnectionAvailable)
		{
			//Call the actual service or the simulated
			if (IsSimulated)
			{
				lastCallData.caller.StartCoroutine(StartSimulatedService(lastCallData.url, paramsTable));
			}
			else
			{
				lastCallData.caller.StartCoroutine(RequestOnlineServiceInternal(lastCallData.url, lastCallData.parameters, paramsTable));
			}
	
			//Set a timeout control to kill any dangling services
			if (ServerSettings.Instance.TimeoutInSeconds > 0)
			{
				lastCallData.caller.StartCoroutine(StartServiceTimeOut(lastCallData.url, paramsTable));
			}
		}
		else
		{
			popUpManager.ShowInternetErrorPopoup();
		}
	}

	/// <summary>
	/// Sets isLoadingService. Whichever of response or timeout clears it first is handled, and the
	/// other is ignored.
	/// </summary>
	private void SetupRequest()
	{
		startTime = Time.time;
		isLoadingService = true;
		Talvania.Utils.Logger.Log( "Requesting " + this + " with url " + lastCallData.url, Talvania.Utils.DebugLogType.INFO);
	}

	protected IEnumerator StartSimulatedService(string url, Hashtable parameters)
	{
		if (Debug.isDebugBuild)
		{
			SetupRequest();
			
			// An artificial delay so debug builds can imitate server latency.
			if (DebugParameters.Instance.ConnectionParameters.webServiceResponseDelayInSeconds > 0)
			{
				yield return new WaitForSeconds(DebugParameters.Instance.ConnectionParameters.webServiceResponseDelayInSeconds );
			}
			
			if (isLoadingService)
			{
				isLoadingService = false;
				HandleResponse(url, DebugParameters.Instance.SimulatedBackend.GetSimulatedResponse(), parameters);
			}
		}
		else
		{
			// On non-debug builds the simulated call never completes, so neither event fires.
			Debug.LogWarning("Attempting to access simulated services on a non-debug build");
		}
	}

	private IEnumerator RequestOnlineServiceInternal(string url, WWWForm parameters, Hashtable paramsTable)
	{
		SetupRequest();

		WWW service;

		// A null form gives a GET and a form gives a POST.
		if (parameters == null)
		{
			service = new WWW(url);
		}
		else
		{
			service = new WWW(url, parameters);
		}
		yield return service;
		// False here means the timeout already reported this call, so the late response is
		// dropped.
		if (isLoadingService)
		{
			isLoadingService = false;

			if (string.IsNullOrEmpty(service.error))
			{
				HandleResponse(url, service.text, paramsTable);
			}
			else
			{
				// The HTTP error text is mapped to a code by its leading status digits.
				OnError(responseValidator.GetNativeErrorCode(service.error), service.error, paramsTable, url);
			}
		}
	}

	private void HandleResponse(string url, string response, Hashtable parameters)
	{
		Talvania.Utils.Logger.Log(response, Talvania.Utils.DebugLogType.SERVICE_ERROR);

		Hashtable data;
		WebServiceErrorCode errorCode;
		string errorMessage;

		//Check response
		if (responseValidator.IsValidResponse(response, out data, out errorCode, out errorMessage))
		{
			//OK
			float time = Time.time - startTime;
			Talvania.Utils.Logger.Log(this + " succeeded. Time to load service: " + time, Talvania.Utils.DebugLogType.INFO);
			//Process the results.
			ProcessWebServiceResults(data, url);

		}
		else
		{
			//BAD
			OnError(errorCode, errorMessage, parameters, url);
		}
	}

	private IEnumerator StartServiceTimeOut(string url, Hashtable parameters)
	{
		// Each request bumps the counter. An older timeout coroutine sees a different value and
		// does nothing. Two requests in a row give 1 then 2, so the first timeout finds 1 ≠ 2.
		timeoutCounter++;
		int myTimeoutCounter = timeoutCounter;

		yield return new WaitForSeconds(ServerSettings.Instance.TimeoutInSeconds);
		if (isLoadingService && myTimeoutCounter == timeoutCounter)
		{
			isLoadingService = false;
			OnError(WebServiceErrorCode.ServiceTimeout, "Service Timeout", parameters, url);
		}
	}

	#endregion
}

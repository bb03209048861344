using System;
using UnityEngine;

/// <summary>
/// Runs one egg breeding request: onSuccess gets the egg the server bred, onFailed (may be null) is
/// called when the request fails.
/// </summary>
public class EggBreedingServiceHandler
{
	private Action<EggContainer> onSuccess;
	private Action onFailed;

	public EggBreedingServiceHandler(Action<EggContainer> onSuccess, Action onFailed)
	{
		this.onSuccess = onSuccess;
		this.onFailed = onFailed;
	}

	public void CallService(MonoBehaviour caller, EggBreedingServiceData breedingData)
	{
		EggBreedingService service = new EggBreedingService();
		service.SucceededEvent += OnSucceeded;
		service.FailedEvent += OnFailed;
		service.StartService(caller, breedingData);
	}

	private void OnSucceeded(ServiceBase service)
	{
		if (onSuccess != null)
		{
			onSuccess((service as EggBreedingService).GetEgg());
		}
	}

	private void OnFailed(ServiceBase service)
	{
		if (onFailed != null)
		{
			onFailed();
		}
	}
}

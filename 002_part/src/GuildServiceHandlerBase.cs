using System;

/// <summary>
/// Runs one guild service for its callers: the service is created on the first call and kept, and
/// its success comes back through OnSuccess.
/// </summary>
public abstract class GuildServiceHandlerBase
{
    protected ServiceBase myService;

    protected abstract Type GetServiceType();

    protected abstract void StartService();

    protected void CallService()
    {
        if (myService == null)
        {
            myService = Activator.CreateInstance(GetServiceType()) as ServiceBase;
            myService.SucceededEvent += OnSuccess;
        }

        StartService();
    }

    protected virtual void OnSuccess(ServiceBase service)
    {
    }
}

/*
 * Resolves a profile conflict by letting the player pick between two talvania ids in a message
 * created from a Resources prefab on first use. The picked id goes to a resolve service, run on
 * the caller, with the other id marked as discarded. On success the picked id becomes the
 * session's user id and the session start is retried; on failure the handlers are only detached.
 * HasConflict must run first, because it stores the callback and caller used by later steps.
 */
using UnityEngine;
using System;

public class SyncConflict
{    
    UIMessageSyncConflict message;
    Action tryStartSessionDelegate;

    string talvaniaIdCloud, talvaniaIdLocal;
    string talvaniaIdSelected, talvaniaIdDiscarded;

    MonoBehaviour caller;

    public SyncConflict()
    {
    }

    public bool HasConflict(SyncConflictContainer container, Action tryStartSessionDelegate, MonoBehaviour caller)
    {
        // A null container counts as no conflict.
        if (container != null && container.HasConflict)
        {
            this.tryStartSessionDelegate = tryStartSessionDelegate;
            this.caller = caller;

            InitializeMessage(container);
            return true;
        }

        return false;
    }

    private void InitializeMessage(SyncConflictContainer container)
    {
        // The network-id profile is taken as the cloud one and the talvania-id profile as the
        // local one.
        talvaniaIdCloud = container.profileBasedOnNetworkId.TalvaniaId;
        talvaniaIdLocal = container.profileBasedOnTalvaniaId.TalvaniaId;

        LoadMessage();
        message.Show(container, OnSelectTalvaniaId);
    }

    private void LoadMessage()
    {
        if (message == null)
        {
            GameObject prefabMessage = Resources.Load("UIMessageSyncConflict") as GameObject;
            GameObject messageGameObject = GameObject.Instantiate(prefabMessage) as GameObject;
            message = messageGameObject.GetComponent<UIMessageSyncConflict>();
        }
    }

    private void OnSelectTalvaniaId(string talvaniaId)
    {
        message.IsVisible = false;

        talvaniaIdSelected = talvaniaId;
        // Any pick other than the local id discards the local one, so picking the cloud id
        // discards the local id and picking the local id discards the cloud one.
        talvaniaIdDiscarded = talvaniaIdSelected == talvaniaIdLocal ? talvaniaIdCloud : talvaniaIdLocal;

        StartCallService();
    }

    private void StartCallService()
    {
        ResolveSyncConflictService resolveSyncConflictService = new ResolveSyncConflictService();
        resolveSyncConflictService.SucceededEvent += OnSuccesChangeId;
        resolveSyncConflictService.FailedEvent += OnFailedChangeId;
        resolveSyncConflictService.StartService(caller, talvaniaIdDiscarded, talvaniaIdSelected);
    }
    
    void OnSuccesChangeId(ServiceBase service)
    {
        UnRegisterEvent(service);

        DragonSessionInformation.Instance.SetUserId(talvaniaIdSelected);
        tryStartSessionDelegate();
    }

    void OnFailedChangeId(ServiceBase service)
    {
        UnRegisterEvent(service);
    }

    void UnRegisterEvent(ServiceBase service)
    {
        service.SucceededEvent -= OnSuccesChangeId;
        service.FailedEvent -= OnFailedChangeId;
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop in which a guild member buys a gizmo for another member's request in the guild chat.
/// Each gizmo of the game data has a button with its name and cost. Pressing one pays the cost,
/// reports the purchase, sends the gizmo for the request through the chat, tells the caller the
/// request's id and closes the shop. A player short of the cost is offered to buy what is missing.
/// </summary>
public class UIGizmosShop : UIPopUpBase
{
    [SerializeField] private UIScrollList gizmosList;
    [SerializeField] private UIButtonText gizmoButtonPrefab;

    private Dictionary<IPressable, GizmoData> gizmoButtons = new Dictionary<IPressable, GizmoData>();
    private string requestMessageId;
    private Action<string> gizmoSentDelegate;

    /// <summary>
    /// Opens the shop for the gizmo request with that message id; the delegate gets the id once a
    /// gizmo is sent for it.
    /// </summary>
    public void BuyGizmo(string requestMessageId, Action<string> gizmoSentDelegate)
    {
        this.requestMessageId = requestMessageId;
        this.gizmoSentDelegate = gizmoSentDelegate;
        if (gizmoButtons.Count == 0)
        {
            CreateGizmoButtons();
        }
        IsVisible = true;
    }

    protected override void OnDestroy()
    {
        foreach (IPressable button in gizmoButtons.Keys)
        {
            ((UIButtonText)button).Pressed -= OnGizmoButtonPressed;
        }
        base.OnDestroy();
    }

    private void CreateGizmoButtons()
    {
        foreach (GizmoData gizmo in DragonGlobalParams.Instance.GizmosData.gizmos)
        {
            UIButtonText button = Instantiate(gizmoButtonPrefab) as UIButtonText;
            button.Text = Locator.ReadableNameProvider.GetGizmoNameForUI(gizmo.name.ToString()) + " " + UITools.GetReadableNumber(gizmo.Cost.amount);
            button.Pressed += OnGizmoButtonPressed;
            gizmoButtons.Add(button, gizmo);
            gizmosList.AddItem(button.gameObject);
        }
    }

    private void OnGizmoButtonPressed(IPressable button)
    {
        GizmoData gizmo = gizmoButtons[button];
        ResourceAmount cost = gizmo.Cost;
        int available = TownManager.Instance.MyTownResources.GetAmount(cost.resourceType);
        if (available >= cost.amount)
        {
            Buy(gizmo, false);
        }
        else
        {
            ResourceAmount missing = new ResourceAmount(cost.resourceType, cost.amount - available);
            PreEditionOperationValidator.ShowNotEnoughResourcesMessage(missing, () => BuyWithMissingResource(gizmo, missing));
        }
    }

    /// <summary>
    /// What the player has of the cost's resource is spent, and the rest is paid with the resource
    /// that buys resources, if the player has enough of it.
    /// </summary>
    private void BuyWithMissingResource(GizmoData gizmo, ResourceAmount missing)
    {
        ResourceAmount price = missing.Price;
        if (PreEditionOperationValidator.ValidateAmberPurchase(price.amount, null, null))
        {
            MyTownManager.Instance.ResourceContainers.Spend(price.resourceType, price.amount);
            Buy(gizmo, true);
        }
    }

    private void Buy(GizmoData gizmo, bool boughtMissingResource)
    {
        ResourceAmount cost = gizmo.Cost;
        int toSpend = Mathf.Min(cost.amount, TownManager.Instance.MyTownResources.GetAmount(cost.resourceType));
        MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, toSpend);
        Locator.Transactions.EnqueueTransaction(new PurchaseGizmoTransaction(gizmo.id, boughtMissingResource));
        Locator.Chat.Send(new SendGizmoMessage(DragonSessionInformation.Instance.UserId, DragonGlobalParams.Instance.CurrentGuildMemberInfo.GuildId, gizmo.id, requestMessageId));

        if (gizmoSentDelegate != null)
        {
            gizmoSentDelegate(requestMessageId);
        }
        Close();
    }
}

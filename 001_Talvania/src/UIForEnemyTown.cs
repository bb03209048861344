using UnityEngine;

/// <summary>
/// Interface of a town under attack, with its alerts.
/// </summary>
public abstract class UIForEnemyTown : UIForTownBase, IUIForEnemyTown
{
    [SerializeField]
    private UIAlertMessageManager alertMessageManager;

    /// <summary>
    /// Makes the HUDs of the town's elements.
    /// </summary>
    protected abstract UI3DWidgetFactoryAtEnemyTown WidgetFactory { get; }

    public UIAlertMessageManager AlertMessageManager
    {
        get { return alertMessageManager; }
    }

    /// <summary>
    /// Null while the widget factory's asset is missing.
    /// </summary>
    public HudAttackableElement CreateHud(AttackableElement element)
    {
        UI3DWidgetFactoryAtEnemyTown factory = WidgetFactory;
        return factory != null ? factory.CreateHud(element) : null;
    }
}

/*
 * Town UI for an enemy kingdom. It gives the base class a 3D widget factory, which is loaded from
 * Resources on first access and cached.
 */
using UnityEngine;

public class DragonUIForEnemyKingdom : UIForEnemyTown
{
    private UI3DWidgetFactoryAtEnemyKingdom widgetFactory = null;

    protected override UI3DWidgetFactoryAtEnemyTown WidgetFactory
    {
        get
        {
            // Resources.Load returns null when the asset is missing or has another type, so a
            // failed load is tried again on every later access.
            if (widgetFactory == null)
            {
                widgetFactory = Resources.Load<UI3DWidgetFactoryAtEnemyKingdom>("UI-WidgetFactoryAtEnemyTown");
                Talvania.Utils.Logger.Log("Load UI-WidgetFactoryAtEnemyTown", Talvania.Utils.DebugLogType.UI);
            }

            return widgetFactory;
        }
    }
}
